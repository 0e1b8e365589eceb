/*
 * Loads a saved invoice's charges, taxes, subtotals, round-off and bill amount into fixed rows at
 * the end of dataGridView1, splitting each stored percent string into that row's cells. It also
 * chains the tax type, invoice type and sales account combos so that each selection refills the
 * next. Other handlers pick GST percents from HSN rate slabs for the entered rate, build the
 * displayed invoice number from an INI format, and turn a packing percent into a per-piece rate.
 * These steps share the form's grid, text boxes and ObjInvoice, and most of them report errors by
 * showing and logging a message.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        /// <summary>
        /// Addresses rows by their distance from the end of the grid, so it depends on the grid's
        /// last 33 rows being the summary block. Row Count-33 takes the round amount, Count-32 to
        /// Count-4 take charge and tax lines with subtotal rows between groups, Count-3 takes the
        /// last subtotal, and Count-2 and Count-1 take the round-off and bill amount. Column 3
        /// holds a description and column 55 an amount. For example, with 40 rows Charges01 lands
        /// in row 8 (40-32). With fewer than 33 rows the first negative index throws, and nothing
        /// more is filled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {

            try
            {


                // An "F" flag clears the check box in column 0 of the round-off row, and any other
                // value sets it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                //Set Round Amount
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //Set Charges01
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Writes the add/less, percent, value and type cells of this row from the stored
                // comma-separated string before the amount is set.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                //Set Charges02
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //Set Charges03
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                //Set Charges04
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                //Set Charges05
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                //Set TotalAmt02
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //Set Tax01
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //Set Tax02
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                //Set Tax03
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //Set Tax04
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //Set Tax05
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                //Set TotalAmt03
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                //Set Charges06
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                //Set Charges07
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                //Set Charges08
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                //Set Charges09
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                //Set Charges10
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                //Set TotalAmt04
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                //Set Tax06
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                //Set Tax07
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                //Set Tax08
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                //Set Tax09
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                //Set Tax10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                //Set TotalAmt05
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                //Set Charges11
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                //Set Charges12
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                //Set Charges13
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                //Set Charges14
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                //Set Charges15
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                //Set TotalAmt06
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The second-to-last row carries both the round-off check box set above and the
                // round-off amount.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount in the last row is the value that txtPackingPer_TextChanged
                // later reads back as its total.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // Any failure stops the remaining rows from being filled, and the rows already
                // written keep their new values.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Expects at least five comma-separated fields: add/less, percent, value, type, and a
        /// trailing marker made of everything after the fourth comma. For "X,5,100,Y,#" it writes
        /// "X" to column 31, "5" to column 5, "100" to column 34 and "Y" to column 2. Because the
        /// marker is "#", column 34 stays "100". With a marker such as "%", column 34 becomes
        /// "100%". Fewer than four commas makes IndexOf return -1, so Substring throws and the
        /// catch shows and logs it. A null string throws in the same way.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string _strPerc = "";
                _strPerc = strPerc;

                // Each step takes the text before the next comma, then keeps the rest after it.
                string AddLess = _strPerc.Substring(0, _strPerc.IndexOf(','));
                // The length argument is the text left after the first field and its comma. For
                // "X,5,100,Y,#" (length 11) it starts at 2 with length 11-1-1=9, giving
                // "5,100,Y,#".
                _strPerc = _strPerc.Substring(_strPerc.IndexOf(',') + 1, _strPerc.Length - AddLess.Length - 1);
                string strPer = _strPerc.Substring(0, _strPerc.IndexOf(','));
                _strPerc = _strPerc.Substring(_strPerc.IndexOf(',') + 1, _strPerc.Length - strPer.Length - 1);
                // Converts with the current culture, so a non-numeric percent throws
                // FormatException. Writing Perc back as text normalizes it, so "5.50" is shown as
                // "5.5".
                double Perc = Convert.ToDouble(strPer);

                string Val = _strPerc.Substring(0, _strPerc.IndexOf(','));
                _strPerc = _strPerc.Substring(_strPerc.IndexOf(',') + 1, _strPerc.Length - Val.Length - 1);

                string chartype;
                string Type = _strPerc.Substring(0, _strPerc.IndexOf(','));
                _strPerc = _strPerc.Substring(_strPerc.IndexOf(',') + 1, _strPerc.Length - Type.Length - 1);
                // Any further commas stay inside the marker.
                chartype = _strPerc;

                dataGridView1[31, intRow].Value = AddLess;
                dataGridView1[5, intRow].Value = Perc.ToString();
                dataGridView1[34, intRow].Value = Val;
                dataGridView1[2, intRow].Value = Type;

                // A "#" marker leaves the value bare, and any other marker is appended to the
                // value.
                if (chartype == "#")
                    dataGridView1[34, intRow].Value = Val;
                else
                    dataGridView1[34, intRow].Value = Val + chartype;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region Gst changing

        /// <summary>
        /// The three handlers form a cascade: tax type refills invoice types, invoice type refills
        /// sales accounts, and sales account fetches an invoice number. Binding or selecting in one
        /// combo can raise the next combo's SelectedIndexChanged.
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
        /// Binds tax types to cmbtaxtype and preselects id 10. If no rows come back, the combo
        /// keeps its previous items. Any exception is swallowed without a message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType objTaxType = new TaxType(Program.MyCmp2);
                DataTable dtb = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtb, 10);
                if (dtb.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtb;
                    // If this selection changes the index, it raises
                    // cmbtaxtype_SelectedIndexChanged_1 and starts the invoice type refill.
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

                DataTable dtb = new DataTable();
                // If no tax type is selected, SelectedValue is null and this throws; the catch
                // ignores it and cmbInvType keeps its old list.
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType objInvType = new InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(taxid, ref dtb);
                if (dtb.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtb;

                    // Selects the last row by display text. With 3 rows, Items[2] is chosen.
                    cmbInvType.Text = cmbInvType.GetItemText(cmbInvType.Items[dtb.Rows.Count - 1]);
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
                // If either combo has no selection, parsing throws and the empty catch leaves the
                // sales list unchanged.
                int TaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvType = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtbSalesType = new DataTable();

                int index = 0;
                // The result depends on the current tax type id and invoice type id, together with
                // the sales group and the GST sales return account from the global settings.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(),
                    TaxType, InvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtbSalesType);

                if (dtbSalesType.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtbSalesType;
                }




                // The rule compares exact display text. For "TaxFree", SalesAcc is selected when
                // it is positive, and otherwise the selection that binding left is kept. For other
                // tax types, GSTSalesAcc is selected when it is positive, and otherwise the first
                // item is. With no accounts bound, setting index 0 throws and the catch ignores
                // it.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {

                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }

                }

                else
                {
                    if (Program.oGlobal.GSTSalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                    }
                    else
                        cmbSales.SelectedIndex = index;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Places the HSN lookup 250 right of and 150 below the gbWork group box with a fixed
        /// 420×350 size, and gives it the company object it queries with.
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
        /// Resets CGST, SGST and IGST to "0" first, so no selection or no matching slab leaves all
        /// three at zero. An empty state code or one equal to the company's fills CGST and SGST;
        /// any other fills IGST only.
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
                    bool _flagIGST = true;

                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        _flagIGST = false;

                    DataTable dtbData = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtbData, alstHSNCode.SelId);

                    // Slab rule: the first row whose start-to-end range contains the rate wins and
                    // ends the loop. A row with end 0 also sets the percents, but the loop goes
                    // on, so a later containing row overrides it. For rows (0-1000, CGST 2.5) and
                    // (1000.01-0, CGST 6), a rate of 500 gives 2.5 and a rate of 1500 gives 6.
                    for (int iInd = 0; iInd < dtbData.Rows.Count; iInd++)
                    {
                        double dblFromValue = 0;
                        double dblToValue = 0;
                        double dblItemRate = 0;

                        // An empty rate counts as 0, and non-numeric text throws into the catch.
                        // The rate is parsed again on every pass through the loop.
                        if (txtRate.Text != "")
                            dblItemRate = Convert.ToDouble(txtRate.Text.ToString());

                        dblFromValue = double.Parse(dtbData.Rows[iInd]["HT_StartRate"].ToString());
                        dblToValue = double.Parse(dtbData.Rows[iInd]["HT_EndRate"].ToString());

                        // Both bounds are inclusive, so a rate equal to a boundary shared by two
                        // slabs matches the earlier row.
                        if (dblFromValue <= dblItemRate && dblToValue >= dblItemRate)
                        {
                            if (_flagIGST == false)
                            {
                                txtcgstper.Text = dtbData.Rows[iInd]["HT_CGST"].ToString();
                                txtsgstper.Text = dtbData.Rows[iInd]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtbData.Rows[iInd]["HT_IGST"].ToString();
                            }

                            break;
                        }
                        // An end value of 0 means the slab has no upper limit.
                        if (dblToValue == 0)
                        {
                            if (_flagIGST == false)
                            {
                                txtcgstper.Text = dtbData.Rows[iInd]["HT_CGST"].ToString();
                                txtsgstper.Text = dtbData.Rows[iInd]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtbData.Rows[iInd]["HT_IGST"].ToString();
                            }
                        }
                    }
                }

              }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// GST_Fuction runs before the HSN percents are refreshed for the new rate, so it sees the
        /// percents picked for the previous rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }



        #endregion


        /// <summary>
        /// Suppresses the grid's error only when the cell's value is null and the message exactly
        /// equals one of three texts. In every other case ThrowException keeps its default.
        /// Matching uses the full message text.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object value;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }



        /// <summary>
        /// Editing the prefix rebuilds the composed invoice number right away.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }
        /// <summary>
        /// Reads the format from the company INI file's SalesGInvoiceNew section, with
        /// "PFX-INVOICENO-SFX" as the default. With prefix "A", invoice number "12" and an empty
        /// suffix, the default becomes "A-12-SFX" and then "A-12". With suffix "B" it becomes
        /// "A-12-B". An empty suffix removes only "-SFX", so an SFX token without a leading dash
        /// stays in the text.
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strformat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,"SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strformat = strformat.Replace("PFX", txtPrefix.Text.ToString());
                // INVOICENO and INVNO are separate tokens filled from txtInvoiceNo and txtInvNo.
                strformat = strformat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strformat = strformat.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                    strformat = strformat.Replace("SFX", txtSuffix.Text.ToString());
                else
                    strformat = strformat.Replace("-SFX", "");
                txtStrInvNo.Text = strformat;
            }
            catch (Exception ex)
            {
                // On failure txtStrInvNo keeps its previous text.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the box by reference to the shared key validation before the character is
        /// accepted.
        /// </summary>
        private void txtPackingPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPackingPer, e);
        }

        /// <summary>
        /// Sets txtRate to bill amount × packing percent / 100 / pieces, rounded to 2 places away
        /// from zero. A bill of 1000 at 1.5% over 7 pieces gives 15/7 = 2.142857, shown as 2.14.
        /// </summary>
        private void txtPackingPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double _QTY = 0, _totAmt = 0, _packPerc = 0;
                // Empty pieces or percent count as 0. A percent or a piece count of 0 leaves the
                // rate unchanged.
                if (txtPcs.Text.ToString().Trim() != "")
                    _QTY = double.Parse(txtPcs.Text.ToString());
                if (txtPackingPer.Text.ToString().Trim() != "")
                    _packPerc = double.Parse(txtPackingPer.Text.ToString());
                // The bill amount comes from column 55 of the last grid row, and an empty or null
                // cell counts as 0.
                if (dataGridView1[55, dataGridView1.Rows.Count - 1].Value != null
                    && dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                    _totAmt = double.Parse(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // Requiring both values above zero avoids dividing by zero pieces.
                if (_packPerc > 0 && _QTY > 0)
                {
                    double _perAmt = (_totAmt * _packPerc) / 100;
                    _perAmt = (_perAmt / _QTY);
                    _perAmt = Math.Round(_perAmt, 2, MidpointRounding.AwayFromZero);
                    // Assigning the rate raises txtRate_TextChanged, which reruns the GST
                    // calculation and the HSN slab lookup.
                    txtRate.Text = _perAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when called with disposing true, then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
