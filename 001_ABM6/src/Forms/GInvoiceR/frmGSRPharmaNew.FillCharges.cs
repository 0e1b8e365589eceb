/*
 * Copies a loaded invoice's charges, taxes, subtotals, round-off and bill amount into footer rows
 * of dataGridView1 that sit at fixed distances from the grid's last row. Each charge or tax row
 * also gets its packed percentage string split into several cells. The rest of the file places the
 * HSN code list and fills the GST percentage boxes when an HSN entry is picked. It also chains
 * three combos: a tax type change refills invoice types, an invoice type change refills sales
 * accounts, and a sales account change calls Get_InvNo. The two fill methods in the first region
 * show and log their errors, while the HSN and combo methods catch and ignore theirs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        #region New User Defination Function--

        /// <summary>
        /// Every target row is found by counting back from Rows.Count. Row Count-33 takes
        /// TotalAmt01 and rows -32 to -28 take charges 1 to 5. Row -27 takes TotalAmt02 and rows
        /// -26 to -22 take taxes 1 to 5. Row -21 takes TotalAmt03 and rows -20 to -16 take charges
        /// 6 to 10. Row -15 takes TotalAmt04 and rows -14 to -10 take taxes 6 to 10. Row -9 takes
        /// TotalAmt05 and rows -8 to -4 take charges 11 to 15. The last three rows take TotalAmt06,
        /// round-off and bill amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // A grid with fewer than 33 rows gives a negative index for the first row that is out
            // of range. The exception lands in the catch below, and every cell after that point is
            // left unset.
            try
            {
                // ~ Check Round Of

                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    // Column 0 of the round-off row gets false only for exactly "F". Any other
                    // flag value, including an empty string, ticks it. The same row gets the
                    // round-off amount in column 55 at the end of the method.
                    dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = false;
                }
                else
                {
                    dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = true;
                }

                // Rows.Count is read again for every cell, so the grid must keep the same row
                // count while this runs. For example, with 40 rows TotalAmt01 lands in row 7 and
                // the bill amount in row 39. Column 3 holds descriptions and column 55 holds
                // amounts.
                dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage string fills columns 31, 5, 34 and 2 of the same row. That helper
                // has its own catch, so a malformed string leaves those four cells untouched and
                // this method carries on with the next field.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);

                // If any of these properties returns null, calling ToString on it throws. The
                // catch then stops the fill part-way through.
                dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 27)].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 23)].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 22)].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 21)].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 20)].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 19)].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 18)].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 17)].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 16)].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The subtotal rows carry only an amount in column 55. They get no description and
                // no percentage.
                dataGridView1[55, (dataGridView1.Rows.Count - 15)].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 14)].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 13)].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 12)].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 11)].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 10)].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 9)].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 8)].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 7)].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 6)].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 5)].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 4)].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 3)].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, (dataGridView1.Rows.Count - 2)].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always goes to the very last grid row.
                dataGridView1[55, (dataGridView1.Rows.Count - 1)].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message holds the form name and, through reflection, the current method
                // name, plus the exception message and source. It is shown in a box and then
                // written through Program.oGlobal.objLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields: type, charge-on value, percentage, head
        /// number and behaviour. Behaviour is everything after the fourth comma, including any
        /// further commas. For example, "P,100,5,2,#" gives type "P", value 100, percentage "5",
        /// head "2" and behaviour "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strData = "";
                strData = strPerc;
                // With no comma left, IndexOf returns -1 and Substring(0, -1) throws. A null
                // strPerc throws as well. Both land in the catch, and because every cell write
                // comes after all the parsing, a failed parse writes nothing to the row.
                string strChargeType = strData.Substring(0, strData.IndexOf(","));
                // IndexOf(",") equals the length of the field just taken, so this length is
                // exactly the rest after the comma. In the example, 11 - 1 - 1 = 9 characters from
                // index 2 gives "100,5,2,#". The next steps leave "5,2,#", then "2,#", then "#".
                strData = strData.Substring((strData.IndexOf(",") + 1), (strData.Length - strChargeType.Length - 1));
                string strChrageonVal = strData.Substring(0, strData.IndexOf(","));
                strData = strData.Substring((strData.IndexOf(",") + 1), (strData.Length - strChrageonVal.Length - 1));
                double dblChargeOnValue = Convert.ToDouble(strChrageonVal);
                string strChargesPercentage = strData.Substring(0, strData.IndexOf(","));
                strData = strData.Substring((strData.IndexOf(",") + 1), (strData.Length - strChargesPercentage.Length - 1));
                string strChargesBehaviour;
                string strChargesOnHeadNo = strData.Substring(0, strData.IndexOf(","));
                strData = strData.Substring((strData.IndexOf(",") + 1), (strData.Length - strChargesOnHeadNo.Length - 1));
                strChargesBehaviour = strData;

                dataGridView1[31, intRow].Value = strChargeType;
                // Writing the parsed double back as text gives its default form. For example,
                // "100.50" is shown as "100.5".
                dataGridView1[5, intRow].Value = Convert.ToDouble(dblChargeOnValue).ToString();
                dataGridView1[34, intRow].Value = strChargesPercentage;
                dataGridView1[2, intRow].Value = strChargesOnHeadNo;
                // Column 34 was already written just above. The check only decides whether a
                // suffix is added: "#" means none, and any other behaviour text is appended. For
                // example, "P,100,5,2,X" gives "5X".
                if (strChargesBehaviour == "#")
                {
                    dataGridView1[34, intRow].Value = strChargesPercentage;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChargesPercentage + strChargesBehaviour;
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

        #region Event Handles----

        private void alstHSNCode_ShowList()
        {
            // The list is placed 250 units right of and 150 units below gbWork's location, with a
            // 420 by 350 size.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Picks GST percentages for the selected HSN entry, based on the amount in txtRate and on
        /// whether the party's state code differs from Program.oGlobal.StateCode.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // The boxes are reset first, so they show 0 when nothing is selected, when no rate
                // range matches, or when an exception is raised below.
                txtcgstper.Text = "0"; txtsgstper.Text = "0"; txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    var flagstatecode = true;
                    // An empty state code or one equal to the program's own is treated as
                    // intra-state and fills CGST and SGST. Any other code fills only IGST.
                    // Whichever set is not filled keeps its "0".
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        flagstatecode = false;//  Inter State True;Intra State False;
                    }
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    // Rows are scanned in the order the query returns them. The first row whose
                    // start-to-end range contains the rate wins and ends the loop. For example,
                    // rate 750 with rows (0,1000) and (1000,0) stops at the first row.
                    for (int a = 0; a < dt.Rows.Count; a++)
                    {
                        double dblStartRate = 0, dblEndRate = 0, dblRate = 0;
                        // An empty rate box counts as 0. Non-numeric text throws, the catch
                        // ignores it, and all three boxes stay at "0".
                        if (txtRate.Text != "")
                            dblRate = Convert.ToDouble(txtRate.Text.ToString());

                        // double.Parse throws on a DBNull or empty cell, which also ends the
                        // lookup with zeros or partly filled boxes.
                        dblStartRate = double.Parse(dt.Rows[a]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dt.Rows[a]["HT_EndRate"].ToString());
                        if ((dblStartRate <= dblRate) && (dblEndRate >= dblRate))
                        {
                            if (flagstatecode == false)
                            {
                                txtcgstper.Text = dt.Rows[a]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[a]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[a]["HT_IGST"].ToString();
                            }
                            break;
                        }

                        // A row with end rate 0 works as an open-ended fallback. Its rates are
                        // written but the loop keeps going, so a later range match or a later
                        // zero-end row overwrites them. For example, rate 1500 with rows (0,1000)
                        // and (1000,0) takes the second row's rates.
                        if (dblEndRate == 0)
                        {
                            if (flagstatecode == false)
                            {
                                txtcgstper.Text = dt.Rows[a]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[a]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[a]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the invoice types reads the tax type's SelectedValue, so cmbtaxtype must
            // already be bound.
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the sales accounts needs both cmbtaxtype and cmbInvType to have a selected
            // value.
            fill_comboSales1();
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The invoice number is fetched whenever the sales account selection changes.
            Get_InvNo();
        }
        /// <summary>
        /// Loads tax types through TaxType.ReadAllTaxType_DataTable, passing 10. It binds Z_Id as
        /// the value and z_taxtype as the text, then preselects 10. When no rows come back, the
        /// combo keeps whatever binding it had.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objtaxtype;
                DataTable dtgettaxtype = new DataTable();
                objtaxtype = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                objtaxtype.ReadAllTaxType_DataTable(ref dtgettaxtype, 10);
                if (dtgettaxtype.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtgettaxtype;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the tax type id from cmbtaxtype, loads its invoice types, binds Z_ID as the value
        /// and Z_InvType as the text, and preselects 2. A null SelectedValue throws on ToString,
        /// and the catch then leaves cmbInvType unchanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                ABM6_Account.Defination.InvoiceType objInvoiceType;
                System.Data.DataTable dt1 = new System.Data.DataTable();
                int g = int.Parse(cmbtaxtype.SelectedValue.ToString());
                objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoiceType.Read_InvoiceType_DataTable(g, ref dt1);
                if (dt1.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt1;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Queries sales accounts for the selected tax type and invoice type, passing the program's
        /// sales group, the GST sales return account, "G" and an empty string. It binds AM_AccId as
        /// the value and AM_AccName as the text.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvoiceType = int.Parse(cmbInvType.SelectedValue.ToString());

                System.Data.DataTable dt = new System.Data.DataTable();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), intTaxType, intInvoiceType, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }

                // This line runs whether or not rows came back. On a combo with no items, index 0
                // is out of range and the exception is caught here, so the selection is left as it
                // was.
                cmbSales.SelectedIndex = index;
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
