/*
 * Loads a saved invoice's charge, tax, total and round-off figures into the fixed block of rows at
 * the bottom of dataGridView1, and handles the combo boxes, item, HSN, barcode and colour inputs
 * of the invoice entry form. FillSetChargesAndTotal writes each charge or tax row and hands its
 * packed rate string to ReversSetChargesPerc, which splits it into grid columns. The tax type,
 * invoice type and sales account combos form a chain: each selection handler refills the next
 * combo, and the last one fetches the invoice number. The HSN lookup turns the entered rate into
 * CGST/SGST or IGST and cess percentages, and it runs again whenever the rate text changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;




using System.Linq;
using System.Drawing.Drawing2D;
using ObbeNix;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Item;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
    {

        /// <summary>
        /// Fills the last 33 grid rows, counted from the bottom: Count-33 gets TotalAmt01, then
        /// five charge rows, TotalAmt02, five tax rows, TotalAmt03, charges 6–10, TotalAmt04, taxes
        /// 6–10, TotalAmt05, charges 11–15, TotalAmt06, then round-off at Count-2 and bill amount
        /// at Count-1. Column 3 takes each description and column 55 each amount. For example, with
        /// 40 rows TotalAmt01 lands in row 7 and the bill amount in row 39. A grid with fewer than
        /// 33 rows gives a negative index, which throws and ends in the catch.
        /// </summary>
        private void FillSetChargesAndTotal() {
            try {

                // The round-off checkbox in column 0 of the round-off row is cleared only for "F";
                // any other flag value checks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F") {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                } else {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row gets its percentage columns from the packed string before
                // its amount is written, so the amount in column 55 is the last value set on that
                // row.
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

                string TCSperc;

                TCSperc = ObjInvoice.Charges11Perc__IM_Charges11Perc;

                // The stored TCS rate string is rewritten before it is split: every "=" becomes
                // "%", every "-" becomes "+", and the text "Charges_11" becomes "TCS". The
                // replacements run over the whole string, including the numeric second field that
                // ReversSetChargesPerc parses.
                TCSperc = TCSperc.Replace("=", "%");
                TCSperc = TCSperc.Replace("-", "+");
                TCSperc = TCSperc.Replace("Charges_11", "TCS");
                // cmbtcs is switched to "Yes" only when a TCS amount exists. With a zero or
                // negative amount the combo keeps whatever value it already had.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }


                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, TCSperc);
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
            } catch (Exception ex) {
                // On failure the message is built from the form name, the failing method's name
                // and the exception text, then shown to the user and written to the exception log.
                // The other try blocks in this file that report errors use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void ReversSetChargesPerc(int intRow, string strPerc) {
            try {
                string st = "";
                st = strPerc;

                string ss = st.Substring(0, st.IndexOf(','));
                // The remainder length is the total length minus the taken field and its comma, so
                // st becomes everything after the first comma. This works because IndexOf(',')
                // equals the field's length.
                st = st.Substring(st.IndexOf(',') + 1, st.Length - ss.Length - 1);

                string ss1 = st.Substring(0, st.IndexOf(','));
                st = st.Substring(st.IndexOf(',') + 1, st.Length - ss1.Length - 1);
                // The second field is parsed as a double with the current culture and written back
                // through ToString. A value such as "12.50" therefore appears as "12.5".
                double o = Convert.ToDouble(ss1);

                string ss2 = st.Substring(0, st.IndexOf(','));
                st = st.Substring(st.IndexOf(',') + 1, st.Length - ss2.Length - 1);


                string ss3;

                string ss4 = st.Substring(0, st.IndexOf(','));
                st = st.Substring(st.IndexOf(',') + 1, st.Length - ss4.Length - 1);
                // Whatever follows the fourth comma, including any further commas, becomes the
                // last field.
                ss3 = st;

                dataGridView1[31, intRow].Value = ss;
                dataGridView1[5, intRow].Value = o.ToString();
                dataGridView1[34, intRow].Value = ss2;
                dataGridView1[2, intRow].Value = ss4;
                // A "#" in the last field means nothing is appended to the third field. Any other
                // text is appended directly to it in column 34.
                if (ss3 == "#") {
                    dataGridView1[34, intRow].Value = ss2;
                } else {
                    dataGridView1[34, intRow].Value = ss2 + ss3;
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only places and sizes the HSN code list: it sits 250 right and 150 down from gbWork's
        /// location, is 420 by 350, and is bound to the company object Program.MyCmp2.
        /// </summary>
        private void alstHSNCode_ShowList() {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }
        //LIST
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e) {
            // The item selection handler runs again only when an item is already chosen (SelId
            // above zero). Changing the rate list with no item selected has no effect.
            if (alstItem.SelId > 0) {

                alstItem_SelIndexChanged();
            }
        }
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e) {
            // Changing the tax type starts the chain: the invoice types are refilled, and that
            // selection in turn refills the sales accounts.
            Fill_CmbInvType1();

        }
        private void cmbInvType_SelectedIndexChanged_1(object sender, EventArgs e) {
            fill_comboSales1();

        }
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e) {
            Get_InvNo();

        }
        //FILL
        public void Fill_CmbTaxType1() {
            try {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable Dt_Tax = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref Dt_Tax,10);
                if (Dt_Tax.Rows.Count > 0) {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = Dt_Tax;
                    cmbtaxtype.SelectedValue = 10;
                }
            } catch (Exception) {

            }
        }
        public void Fill_CmbInvType1() {
            try {
                DataTable dt_InvoiceType = new DataTable();
                // The invoice types depend on the selected tax type id. A null or non-numeric
                // SelectedValue throws during parsing, the throw is swallowed silently, and the
                // invoice type list stays as it was.
                int IntMy = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvoicetype = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoicetype.Read_InvoiceType_DataTable(IntMy, ref dt_InvoiceType);
                if (dt_InvoiceType.Rows.Count > 0) {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt_InvoiceType;
                    // The last row returned is selected. For example, with three invoice types the
                    // item at index 2 is shown.
                    cmbInvType.Text = cmbInvType.GetItemText(cmbInvType.Items[dt_InvoiceType.Rows.Count - 1]);
                }

            } catch (Exception) {
            }
        }
        public void fill_comboSales1() {
           
            try {

                // Both the tax type id and the invoice type id must parse. If either combo has no
                // selection, the method stops in the silent catch and the sales combo stays
                // unchanged.
                int IntTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable Dt_Sales = new DataTable();

                int index = 0;
                // The sales accounts are filtered by the sales group, both type ids, the fixed
                // arguments "0" and "G", and the GST sales return account. They are bound only
                // when rows come back.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), IntTaxType, intInvType,"0","G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref Dt_Sales);
                if (Dt_Sales.Rows.Count > 0) {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = Dt_Sales;
                }
                // "TaxFree" is matched on the displayed text. That case preselects the configured
                // non-GST sales account when one is set, and otherwise the list keeps its default
                // selection.
                if (cmbtaxtype.Text == "TaxFree") {
                    if (Program.oGlobal.SalesAcc > 0) {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                } else {
                    // For any other tax type the configured GST sales account is preselected if
                    // its id is positive. Otherwise the first entry (index 0) is chosen.
                    if (Program.oGlobal.GSTSalesAcc > 0) {
                        cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                    } else {
                        cmbSales.SelectedIndex = index;
                    }
                }
            } catch (Exception) {
            }
        }

        //OTHER
        private void alstHSNCode_SelIndexChanged() {
            try {
                // All four percentage boxes are reset to "0" first. A row with no HSN code, or a
                // rate outside every slab, therefore ends with zero tax instead of the previous
                // item's rates.
                txtcgstper.Text = "0";
                txtCessPer.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0) {
                    bool IsPostAsIGST = true;
                    // IGST is used only when the party's state code is filled in and differs from
                    // the company's state code. A blank state code is treated as within the state.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode) {
                        IsPostAsIGST = false;
                    }

                    DataTable DtHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DtHSN, alstHSNCode.SelId);
                    for (int i = 0; i < DtHSN.Rows.Count; i++) {
                        double HSNStart = 0, HSNEnd = 0, rate = 0;
                        if (txtRate.Text != "") {
                            rate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        HSNStart = double.Parse(DtHSN.Rows[i]["HT_StartRate"].ToString());
                        HSNEnd = double.Parse(DtHSN.Rows[i]["HT_EndRate"].ToString());

                        // The blank test reads row 0's cess basis, but the value copied into
                        // txtCessType comes from the current row i.
                        if (DtHSN.Rows[0]["HM_CessCalculateOn"] != null && DtHSN.Rows[0]["HM_CessCalculateOn"].ToString() != "") {
                            txtCessType.Text = DtHSN.Rows[i]["HM_CessCalculateOn"].ToString();
                        }
                        // A slab matches when start ≤ rate ≤ end, and the loop stops at the first
                        // match. For example, with slabs (0 to 0) and (0 to 500) and rate 300, the
                        // first row fails the range but has end 0, so its rates are copied and the
                        // loop goes on. The second row then matches, overwrites the rates and
                        // breaks.
                        if (HSNStart <= rate && HSNEnd >= rate) {
                            if (IsPostAsIGST == false) {
                                txtcgstper.Text = DtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = DtHSN.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = DtHSN.Rows[i]["HT_Cess"].ToString();
                            } else {
                                txtIgstPer.Text = DtHSN.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = DtHSN.Rows[i]["HT_Cess"].ToString();
                            }
                            break;
                        } else if (HSNEnd == 0) {
                            if (IsPostAsIGST == false) {
                                txtcgstper.Text = DtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = DtHSN.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = DtHSN.Rows[i]["HT_Cess"].ToString();
                            } else {
                                txtIgstPer.Text = DtHSN.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = DtHSN.Rows[i]["HT_Cess"].ToString();
                            }
                        }
                    }
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// When the barcode box is left with text in it, the first item found for that barcode
        /// becomes the selected item and focus jumps to the pieces box. With no match or an empty
        /// box, nothing changes.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e) {
            DataTable Dt_item = new DataTable();
            if (txtBarCode.Text == "") {
            } else {
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref Dt_item);
                if (Dt_item.Rows.Count > 0) {
                    alstItem.SelId = int.Parse(Dt_item.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = Dt_item.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();
                }
            }
        }
        /// <summary>
        /// Opens a modal picker filled with the keywords of key number 33 and copies the chosen
        /// text into txtColor. Focus then moves on with a Tab keystroke.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e) {
            try {
         Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList ALST = new ABM_6.MDI.frmList();
                ALST.strKeyCode = "Color";
                ALST.Text = "Color";
                ALST.intKeyNo = 33;
                // Letters A–Z (key values 65–90) become the picker's starting search text. The
                // second test decides the final value, and any other key clears it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) {
                    ALST.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90) {
                    ALST.InputText = Convert.ToString(e.KeyCode);
                } else {
                    ALST.InputText = "";
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(ALST.intKeyNo);
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++) {
                    // Each keyword becomes a list item built from its key value and its group
                    // number.
                    lst.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                ALST.Myitems = lst;
                ALST.X_Axis = gbWork.Location.X + 115;
                ALST.Y_Axis = txtColor.Location.Y - 5;
                ALST.W_Width = 320;
                ALST.H_Height = 350;
                // The picker is told whether Enter opened it, so it can act on that key itself.
                if (e.KeyCode == Keys.Return) ALST.EnterKeyPressed = true; else ALST.EnterKeyPressed = false;
                ALST.ShowDialog();
                // The selection is read before Dispose, because the form's state is no longer used
                // after it is disposed.
                SelectedItem = ALST.SelItem;
                ALST.Dispose();
                txtColor.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e) {
            // GST_Fuction runs first, and the HSN slab lookup follows, using the new rate text to
            // pick the percentages.
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e) {
        }
        private void cmbGroup_Leave(object sender, EventArgs e) {
        }
        private void txtBarCode_Layout(object sender, LayoutEventArgs e) {
        }
        private void alstcustomerNew_Leave(object sender, EventArgs e) {
            txtBarCode.Focus();
        }
        private void frmGInvoiceTLRNOnlineNew_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing the form resets the global HideAllForm flag to "F".
            Program.oGlobal.HideAllForm = "F";
        }
        /// <summary>
        /// Allows only digits, backspace (char 8), '.' and '-'. Once the text holds a '.', another
        /// '.' is refused, and once it holds a '-', another '-' is refused. When the text holds
        /// both, the '.' branch is checked first, so a second '-' is still accepted. The position
        /// of the character is never checked.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e) {
            if (txtPcs.Text.Contains('.')) {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-') {
                    e.Handled = true;
                } else {
                    e.Handled = false;
                }
            } else if (txtPcs.Text.Contains('-')) {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.') {
                    e.Handled = true;
                } else {
                    e.Handled = false;
                }
            } else {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-') {
                    e.Handled = true;
                } else {
                    e.Handled = false;
                }
            }



        }


        /// <summary>
        /// Suppresses the grid's data error only when the cell's value is null and the exception
        /// message equals one of three exact texts. Any other error keeps the grid's default
        /// handling. Because the match is on the exact text, a differently worded message is not
        /// suppressed.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.") {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null) {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.") {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null) {
                    e.ThrowException = false;
                    return;
                }
            }


            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.") {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null) {
                    e.ThrowException = false;
                }
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e) {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds the display invoice number from the template read from the company INI file,
        /// falling back to "PFX-INVOICENO-SFX". For example, prefix "AB", number "12" and an empty
        /// suffix give "AB-12-SFX" and then "AB-12". With suffix "X" the result is "AB-12-X".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strSettings = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                // The replacements run in order on the growing string. Prefix text that itself
                // contains "INVOICENO", "INVNO" or "SFX" is therefore replaced again by the later
                // steps.
                strSettings = strSettings.Replace("PFX", txtPrefix.Text.ToString());
                strSettings = strSettings.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strSettings = strSettings.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0) {
                    strSettings = strSettings.Replace("SFX", txtSuffix.Text.ToString());
                } else {
                    // With an empty suffix only the exact text "-SFX" is removed. A template that
                    // puts "SFX" without a dash in front keeps that text as it is.
                    strSettings = strSettings.Replace("-SFX", "");

                }
                txtStrInvNo.Text = strSettings;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the entered barcode against the selected item. It requires both an item and a
        /// non-empty barcode, and it puts focus back on whichever one is missing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            if (alstItem.SelId == 0) {
                MessageBox.Show("select item ");
                alstItem.Focus();
                return;
            }

            if (txtBarCode.Text.Length == 0) {
                MessageBox.Show("Enter Barcode ");
                txtBarCode.Focus();
                return;
            }

            // The success message is shown once this call returns. Any exception it throws is not
            // caught here.
            Program.ObjInvoiceDL.Update_Item_Barcode(alstItem.SelId, txtBarCode.Text.ToString());
            MessageBox.Show("Update Successfully");
        }

    }
}
