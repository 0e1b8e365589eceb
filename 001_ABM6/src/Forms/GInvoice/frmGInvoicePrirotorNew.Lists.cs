/*
 * Fills the last 33 rows of the invoice grid from the loaded invoice and sets GST percentage boxes
 * from the HSN rate slabs. It also chains three combo boxes: tax type, then invoice type, then
 * sales account, and a sales change then calls Get_InvNo. The footer filler reads amounts straight
 * from ObjInvoice into column 55. For each charge and tax row it hands a packed comma-separated
 * string to ReversSetChargesPerc, which splits it across columns 31, 5, 34 and 2. The combo
 * fillers depend on order: each parses the SelectedValue of the combo before it, so
 * Fill_CmbTaxType1 has to bind first. Errors are either shown and logged through LogMessage or
 * silently swallowed, depending on the method.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorNew : Form
    {
        #region Methods

        #region FILL VALUE AND CHARGES

        /// <summary>
        /// Every row is addressed from the end of the grid, so the footer is a fixed block of 33
        /// rows: five charges, subtotal, five taxes, subtotal, five charges, subtotal, five taxes,
        /// subtotal, five charges, subtotal, then round-off and bill amount (25 + 6 + 2 = 33). With
        /// 40 rows, Total Amt 01 lands on row 7 and the bill amount on row 39. Fewer than 33 rows
        /// gives a negative index, which throws and lands in the catch.
        /// </summary>
        private void FillSetChargesAndTotal()
        {

            try
            {

                // Only "F" leaves the checkbox in column 0 unchecked; any other value, including
                // an empty string, checks it. This is the same row that later receives the
                // round-off amount.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    //Round Off Checkbox will be Checked
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }


                // Column 55 holds amounts and column 3 holds descriptions throughout the footer;
                // subtotal rows get only an amount.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString(); //Total Amt 01

                //charges 01
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage string is unpacked into the row's other columns before its amount
                // is written. A malformed string is caught inside ReversSetChargesPerc and does
                // not stop this method, so the amount below is still set.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                //charges 02
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //charges 03
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                //charges 04
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                //charges 05
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The second subtotal sits between charges 05 and tax 01, one row below the first
                // charge block.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString(); //Total Amt 02 
                //Tax  01

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //Tax  02
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                //Tax  03
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //Tax  04
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //Tax  05
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // The third subtotal separates the first tax block from charges 06 to 10.
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString(); //Total Amt 03
              

                //charges 06
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                //charges 07
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();


                //charges 08
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();


                //charges 09
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                //charges 10
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The fourth subtotal precedes the second tax block, taxes 06 to 10.
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString(); //Total Amt 04

                //Tax  06
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();


                //Tax  7
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                //Tax  08
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                //Tax  09
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                //Tax  10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // The fifth subtotal precedes the last charge block, charges 11 to 15.
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString(); //Total Amt 05

                //charges 11
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();


                //charges 12
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();


                //charges 13
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();


                //charges 14 
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();


                //charges 15
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString(); //Total Amt 06


                // The round-off amount shares its row with the round-off checkbox set at the top.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();//RoundOff

                // The bill amount is always the grid's very last row.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString(); // BillAmount

            }
            catch (Exception ex)
            {
                // Any exception stops the remaining rows, but cells already written keep their
                // values; the message is shown and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a five-field comma-separated string and writes the fields into intRow. Tracing
        /// "A,12.5,B,C,#": docp1 "A" goes to column 31, 12.5 to column 5, "C" to column 2, and "B"
        /// to column 34. With a last field of "%" instead of "#", column 34 would get "B%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // IndexOf(',') equals docp1.Length, so the length argument takes everything after
                // the first comma. If there is no comma, IndexOf returns -1, Substring throws, and
                // the catch handles it.
                string docp1 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - docp1.Length - 1);

                // The same cut is repeated for each field. For the example, the remainder goes
                // from "12.5,B,C,#" to "B,C,#".
                string docp2 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - docp2.Length - 1);
                double docp2a = Convert.ToDouble(docp2);


                string docp3 = str.Substring(0, str.IndexOf(','));


                str = str.Substring(str.IndexOf(',') + 1, str.Length - docp3.Length - 1);

                string docp4;
                // The fourth field is docp5 and the remainder after it becomes docp4, so the last
                // field may itself contain commas.
                string docp5 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - docp5.Length - 1);
                docp4 = str;


                dataGridView1[31, intRow].Value = docp1;
                // Converting through double normalises the text, so "12.50" is shown as "12.5".
                dataGridView1[5, intRow].Value = docp2a.ToString();
                // Column 34 is written again just below, so this first value is always replaced by
                // one of the two branches.
                dataGridView1[34, intRow].Value = docp3;
                dataGridView1[2, intRow].Value = docp5;
                // With "#" the third field goes to column 34 as it is; any other last field is
                // appended to it.
                if (docp4 == "#") //Means Percentage true
                {
                    dataGridView1[34, intRow].Value = docp3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = docp3 + docp4;
                }

            }
            catch (Exception ex)
            {
                // The exception is shown and logged but not rethrown, so FillSetChargesAndTotal
                // continues with the row's amount cell.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Try ObbeNix

        /// <summary>
        /// Places the HSN popup list 250 and 150 pixels right of and below gbWork's location, sizes
        /// it 420 by 350, and hands it Program.MyCmp2.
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
        /// All three percentages are reset to "0" first, so they stay zero if nothing is selected
        /// (SelId 0 or less), no slab applies, or an exception is swallowed part way.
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
                    // The IGST box is used when the party state code is non-empty and differs from
                    // Program.oGlobal.StateCode; an empty or equal code fills the CGST and SGST
                    // boxes instead.
                    bool blnIGSTFlag = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnIGSTFlag = false;
                    }

                    DataTable dt = new DataTable();
                    // Loads the rate slabs for the selected HSN id into dt, one row per slab with
                    // start rate, end rate and the rate columns.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
              


               
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double StartRate = 0;
                    double EndRate = 0;
                    double FinalRate = 0;
                    // An empty rate counts as 0. A non-numeric rate throws on the first slab, the
                    // empty catch absorbs it, and the boxes stay "0".
                    if (txtRate.Text != "")
                    {
                        FinalRate = Convert.ToDouble(txtRate.Text.ToString());
                    }
                    StartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                    EndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());

                    // Both bounds are inclusive, and the first slab containing the rate wins
                    // because of the break. For a rate of 500 and a slab from 0 to 1000, that
                    // slab's values are used.
                    if (StartRate <= FinalRate && EndRate >= FinalRate)
                    {
                        // When chkIsIGST is checked, the *Export columns are read instead of the
                        // plain ones, on both the IGST and the CGST/SGST path.
                        if (blnIGSTFlag == false)
                        {
                            if (chkIsIGST.Checked == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                            }
                        }
                        else
                        {
                            if (chkIsIGST.Checked == false)
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                            }
                        }

                        break;
                    }
                    else
                    {
                        // A slab whose end rate is 0 is applied when the rate is outside it, even
                        // below its start, but without a break. Later slabs can overwrite it: with
                        // slabs [1001, 0] then [0, 1000] and rate 500, the first sets values and
                        // the second replaces them and stops the loop.
                        if (EndRate == 0)
                        {
                            if (blnIGSTFlag == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }

                    }
                }

            }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region Updated
        
        /// <summary>
        /// Changing the tax type rebinds the invoice types. That rebinding can raise
        /// cmbInvType_SelectedIndexChanged and so rebind the sales accounts in turn.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Invoice type and tax type together filter the sales accounts, so this refill uses both
        /// combos' current values.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Each change of sales account runs Get_InvNo again.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        /// <summary>
        /// Reads tax types with argument 10 and preselects value 10. DisplayMember and ValueMember
        /// are set before DataSource so that the binding uses them. With no rows the combo keeps
        /// its previous contents, and any exception is silently dropped.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objtxtType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                objtxtType.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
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
                DataTable dt = new DataTable();
                // If no tax type is bound yet, SelectedValue is null and this line throws. The
                // empty catch swallows it and cmbInvType stays as it was.
                int intaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objinvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objinvType.Read_InvoiceType_DataTable(intaxId, ref dt);



                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    // After binding, invoice type value 2 is preselected; the list itself depends
                    // on the chosen tax type id.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Loads sales accounts filtered by the sales group, both combo values and the return
        /// account from Program.oGlobal, then picks a default account.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {


                int taxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvType = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dt2 = new DataTable();
                // i is never changed, so the fallback selection below is always the first item.
                int i = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), taxType, InvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt2);
                if (dt2.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt2;


                }
                // This selection runs even when no rows came back, against whatever list is still
                // bound. If the combo is empty, setting index 0 throws and the empty catch absorbs
                // it.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    // A configured default account greater than 0 is preferred over the first item
                    // in the list.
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
        #endregion
        #endregion
    }
}
