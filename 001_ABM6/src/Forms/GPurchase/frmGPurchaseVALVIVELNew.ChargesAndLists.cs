/*
 * Copies a loaded invoice's charge, tax, subtotal, round-off and bill-amount values from
 * ObjInvoice into the bottom 33 rows of dataGridView1, unpacking each comma-packed percentage
 * string into several grid columns through ReversSetChargesPerc. It also fills the GST percentage
 * boxes from the rate slabs of the HSN code picked in alstHSNCode, and drives three chained combo
 * boxes: tax type, then invoice type, then account, whose selection finally calls Get_InvNo. Every
 * method catches its own exceptions; the grid methods show and log them, the others swallow them
 * silently.
 */
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Rows are addressed from the bottom of the grid, so the charge block must be the last 33
        /// rows: a total row, then five-row groups (charges 1–5, taxes 1–5, charges 6–10, taxes
        /// 6–10, charges 11–15), each followed by its own total row, then round-off and bill
        /// amount. With 40 rows, TotalAmt01 lands on row 7 and BillAmt on row 39. Column 3 takes
        /// descriptions and column 55 amounts. A grid with fewer than 33 rows throws on the first
        /// out-of-range index, and the catch below reports it.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact value "F" clears the column-0 cell of the round-off row
                // (Rows.Count - 2). Any other value checks it.
                bool flag = ObjInvoice.RndFlag__IM_RndFlag == "F";
                if (flag)
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // The first subtotal row (Count - 33) gets only an amount, with no description or
                // percentage. The same holds for every TotalAmt row below.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // This call writes columns 31, 5, 34 and 2 of the same row. Those never overlap
                // columns 3 and 55, so it does not matter whether it runs before or after the
                // description and amount assignments.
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
                // TotalAmt02 sits directly after the first five charges. The pattern then repeats
                // for taxes 1–5 from Count - 26.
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
                // TotalAmt03 closes the first tax group. Charges 6–10 follow from Count - 20.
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
                // TotalAmt04 closes charges 6–10. Taxes 6–10 follow from Count - 14, and
                // TotalAmt05 closes them at Count - 9.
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

                // Only charge 11 has its packed string rewritten before decoding: every "="
                // becomes "%", every "-" becomes "+", and the text "Charges_11" becomes "TCS". The
                // rewrite works on a local copy, so ObjInvoice keeps its stored string.
                string strTCSPerc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                strTCSPerc = strTCSPerc.Replace("=", "%");
                strTCSPerc = strTCSPerc.Replace("-", "+");
                strTCSPerc = strTCSPerc.Replace("Charges_11", "TCS");

                // cmbtcs is switched to "Yes" only when the charge-11 amount is positive. A zero
                // or negative amount leaves whatever the combo already showed.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                // Charge 11 gets the rewritten string (strTCSPerc) rather than the raw property.
                // Charges 12–15 below use their raw strings.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, strTCSPerc);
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
                // The last three rows hold TotalAmt06, round-off and bill amount, with amounts
                // only. The round-off row also carries the checkbox set at the top of the method.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (global::System.Exception ex)
            {
                // An exception stops the assignments at the failing line, so rows above it keep
                // their new values and rows below keep their old ones. The message joins the
                // form's Name and this method's name before it is shown and written to the
                // exception log.
                LogMessage = ("Err ~ " + Name) + " ~  " + global::System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                global::System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Expects strPerc to hold at least five comma-separated fields: a leading field, a number,
        /// two text fields and a trailing field. Trace for "a,5,b,c,#": strFirst "a", num 5, text2
        /// "b", text3 "c", strLast "#". Column 31 then gets "a", column 5 "5", column 34 "b" and
        /// column 2 "c". With fewer than four commas, IndexOf returns -1, Substring throws and the
        /// catch reports it. Any extra commas stay inside strLast.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string Str = "";
                Str = strPerc;
                // The length given to each Substring below is Str.Length - field.Length - 1.
                // Because IndexOf(',') equals field.Length, that is exactly the text after the
                // comma. For "a,5,b,c,#" it takes 7 characters from index 2, giving "5,b,c,#".
                string strFirst = Str.Substring(0, Str.IndexOf(','));
                Str = Str.Substring(Str.IndexOf(',') + 1, (Str.Length - strFirst.Length) - 1);
                string text = Str.Substring(0, Str.IndexOf(','));
                Str = Str.Substring(Str.IndexOf(',') + 1, (Str.Length - text.Length) - 1);
                double num = global::System.Convert.ToDouble(text);
                string text2 = Str.Substring(0, Str.IndexOf(','));
                Str = Str.Substring(Str.IndexOf(',') + 1, (Str.Length - text2.Length) - 1);
                string strLast;
                string text3 = Str.Substring(0, Str.IndexOf(','));
                Str = Str.Substring(Str.IndexOf(',') + 1, (Str.Length - text3.Length) - 1);
                strLast = Str;

                // All four columns are written before column 34 is settled, so a later failure
                // cannot occur here. Only column 34 depends on strLast.
                dataGridView1[31, intRow].Value = strFirst;
                dataGridView1[5, intRow].Value = num.ToString();
                dataGridView1[34, intRow].Value = text2;
                dataGridView1[2, intRow].Value = text3;
                // A trailing "#" means column 34 keeps text2 alone. Any other trailing field is
                // appended, so "a,5,b,c,x" leaves "bx" in column 34.
                if (strLast == "#")
                {
                    dataGridView1[34, intRow].Value = text2;
                }
                else
                {
                    dataGridView1[34, intRow].Value = text2 + strLast;
                }
            }
            catch (global::System.Exception ex)
            {
                LogMessage = ("Err ~ " + Name) + " ~  " + global::System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                global::System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the HSN list 250 pixels right of and 150 pixels below gbWork's location, sizes it
        /// 420 by 350, and gives it the company object Program.MyCmp2.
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
        /// All three percentage boxes are reset to "0" first. So no selection (SelId 0 or less), no
        /// matching slab, or a swallowed parse error all leave zeros instead of the previous HSN's
        /// rates.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                bool flag = alstHSNCode.SelId > 0L;
                if (flag)
                {
                    bool flag2 = true;
                    // An empty party state code, or one equal to Program.oGlobal.StateCode, makes
                    // flag2 false, and CGST and SGST are filled. Any other state code fills IGST
                    // only, and the other two stay "0".
                    bool flag3 = txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode;
                    if (flag3)
                    {
                        flag2 = false;
                    }
                    global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dataTable, alstHSNCode.SelId);
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        double num = 0.0;
                        double num2 = 0.0;
                        double num3 = 0.0;
                        bool flag4 = txtRate.Text != "";
                        if (flag4)
                        {
                            num3 = global::System.Convert.ToDouble(txtRate.Text.ToString());
                        }
                        num = double.Parse(dataTable.Rows[i]["HT_StartRate"].ToString());
                        num2 = double.Parse(dataTable.Rows[i]["HT_EndRate"].ToString());
                        // Slab bounds are inclusive, and the first slab containing the rate wins
                        // and ends the loop. With slabs 0–1000 and 1000–5000, a rate of exactly
                        // 1000 takes the first slab's percentages.
                        bool flag5 = num <= num3 && num2 >= num3;
                        if (flag5)
                        {
                            bool flag6 = !flag2;
                            if (flag6)
                            {
                                txtcgstper.Text = dataTable.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dataTable.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dataTable.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        // A slab whose end rate is 0 applies whenever no earlier slab matched, but
                        // the loop goes on, so a later matching slab or a later open-ended slab
                        // overwrites it. With rows [0–1000] and [1000.01–0], rate 1500 skips row
                        // one, then fails the range test on row two (1500 > 0) but is caught here.
                        bool flag7 = num2 == 0.0;
                        if (flag7)
                        {
                            bool flag8 = !flag2;
                            if (flag8)
                            {
                                txtcgstper.Text = dataTable.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dataTable.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dataTable.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        /// <summary>
        /// First step of the cascade: a new tax type reloads the invoice types for it. Those
        /// handlers below in turn reload the accounts and then the invoice number.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, global::System.EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, global::System.EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Final step of the cascade: a change of account selection asks for the invoice number
        /// through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, global::System.EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types with argument 10, binds the display column z_taxtype to the value column
        /// Z_Id, and preselects id 10. An empty result leaves the combo untouched. Errors are
        /// swallowed.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType taxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
                taxType.ReadAllTaxType_DataTable(ref dataTable, 10L);
                bool flag = dataTable.Rows.Count > 0;
                if (flag)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dataTable;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        /// <summary>
        /// Needs cmbtaxtype to have a selected value. A null or non-integer value throws in
        /// int.Parse, the exception is swallowed, and the invoice-type list is not refreshed.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType invoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                invoiceType.Read_InvoiceType_DataTable((long)intTaxType, ref dataTable);
                bool flag = dataTable.Rows.Count > 0;
                if (flag)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dataTable;

                    // After binding, invoice type id 2 is preselected. This happens only when rows
                    // came back.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        /// <summary>
        /// Reads both earlier combos, so it can run only after they have selected values, or the
        /// parse throws and the exception is swallowed. The query receives the purchase group id,
        /// both type ids, an empty string, "G", and a comma-joined list of three account ids from
        /// Program.oGlobal.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
                string text = "";
                // Builds a string such as "12,34,56" from the three global account ids, in the
                // order shown. The query receives it as one comma-separated argument.
                text = Program.oGlobal.GSTPurchaseReturnAcc.ToString() + "," + Program.oGlobal.GSTJobworkReturnAcc.ToString() + "," + Program.oGlobal.GSTJobPurchaseAcc.ToString();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), (long)intTaxType, (long)intInvType, "", "G", text, ref dataTable);
                bool flag = dataTable.Rows.Count > 0;
                if (flag)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dataTable;
                }

                // Runs even when the query returned no rows, so the combo keeps its old data
                // source but is still asked to select GSTPurchaseAcc.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseAcc;
            }
            catch (global::System.Exception)
            {
            }
        }
    }
}
