/*
 * Fills and drives the grids and combo boxes of a GST invoice form. FillSetChargesAndTotal copies
 * the stored invoice's charge, tax and total fields into the fixed block of 33 rows at the bottom
 * of dataGridView1. It hands each packed percentage string to ReversSetChargesPerc, which splits
 * it across four columns. The HSN list and the rate box share alstHSNCode_SelIndexChanged, which
 * picks CGST/SGST or IGST percentages from rate slabs. The tax type, invoice type and sales combos
 * refill one another in that order, and DataGridView2's handlers use the blnGridChanged flag to
 * hold back recalculation during bulk edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        #region ==================  Function To SetChanges And Totals ==================
        /// <summary>
        /// Works strictly by offset from the grid's end. Count-33 is the first total, then come
        /// blocks of five charge or tax rows, each followed by a total row, ending with total 6 at
        /// Count-3, round-off at Count-2 and bill amount at Count-1. The grid must already hold at
        /// least 33 rows, or an index turns negative and the indexer throws. Column 3 takes each
        /// description and column 55 each amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Any exception, such as a negative row index or a null invoice field reaching
            // ToString, stops the fill at that row; rows already written keep their new values and
            // the rest keep their old ones.
            try
            {
                // The flag only sets the checkbox in column 0 of the round-off row (Count-2); any
                // value other than "F", including an empty one, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = true;
                }
                // Total 1 sits directly above the first charge row and receives only an amount,
                // with no description or percentage.
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row is filled in three steps: description, then the packed
                // percentage spread over columns 31, 5, 34 and 2, then the amount; the same
                // pattern repeats for every such row down to Count-4.
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The total rows at Count-27, -21, -15, -9 and -3 separate the five blocks and,
                // like total 1, receive only an amount.
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();


                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charge 11's packed string is rewritten before parsing: every "=" becomes "%",
                // every "-" becomes "+", and "Charges_11" becomes "TCS". For example
                // "P,1,Charges_11,-,#" reaches ReversSetChargesPerc as "P,1,TCS,+,#".
                string ChargesTp = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                ChargesTp = ChargesTp.Replace("=", "%");
                ChargesTp = ChargesTp.Replace("-", "+");
                ChargesTp = ChargesTp.Replace("Charges_11", "TCS");
                // The TCS combo is only ever set to "Yes" here; a zero or negative charge 11
                // amount leaves whatever it already shows.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ChargesTp);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();



            }
            catch (Exception exc)
            {
                // Builds one line from the form name, method name, exception message and source,
                // shows it and writes it to the exception log; the method then returns normally,
                // so the caller cannot tell that the fill stopped early.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a packed string of comma-separated parts (type, percentage, calculate-from, sign,
        /// suffix) into the row's cells. For "P,5,Charges_01,+,#" it writes "P" to column 31, "5"
        /// to column 5, "Charges_01" to column 34 and "+" to column 2. Everything after the fourth
        /// comma, commas included, becomes the suffix.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strChargesType, strPercValue, strPerCalcFrm, strSign, strCalcSuffix;
                double dblPerc;

                string strRest = strPerc;

                // IndexOf(',') returns -1 when no comma remains, and Substring(0, -1) then throws,
                // so a string with fewer than four commas fails here before any cell is written.
                strChargesType = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1);

                strPercValue = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1);
                dblPerc = Convert.ToDouble(strPercValue);

                strPerCalcFrm = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1);

                strSign = strRest.Substring(0, strRest.IndexOf(','));
                strRest = strRest.Substring(strRest.IndexOf(',') + 1);
                strCalcSuffix = strRest;

                // Cells are written only after every part has parsed, so a malformed string leaves
                // the row's earlier values untouched.
                this.dataGridView1[31, intRow].Value = strChargesType;
                this.dataGridView1[5, intRow].Value = dblPerc.ToString();
                this.dataGridView1[34, intRow].Value = strPerCalcFrm;
                this.dataGridView1[2, intRow].Value = strSign;
                // Column 34 was already written above and is overwritten here with its final
                // value: the suffix "#" keeps just the calculate-from text, while any other suffix
                // is appended to it with no separator.
                if (strCalcSuffix == "#")
                {
                    this.dataGridView1[34, intRow].Value = strPerCalcFrm;
                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strPerCalcFrm + strCalcSuffix;
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 
        /// <summary>
        /// Places the HSN code list 250 pixels right of and 150 pixels below the gbWork group box's
        /// top-left corner, at a fixed 420 by 350 size, and points it at Program.MyCmp2.
        /// </summary>
        void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }
        /// <summary>
        /// Recomputes the GST percentages for the selected HSN code from the rate, discount and
        /// state code. All three boxes are reset to "0" first, so with no selection (SelId 0 or
        /// less) or no matching slab the result is zero tax. Any exception, such as non-numeric
        /// rate text, is swallowed silently, leaving the boxes as they were when it occurred.
        /// </summary>
        void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {
                    double cgstAmt = 0.0;
                    if (txtRate.Text!="")
                    {
                        cgstAmt = Convert.ToDouble(txtRate.Text.ToString());
                    }
                   
                    double dis = 0.0;
                    if (txtDiscper.Text!="")
                    {
                        dis = Convert.ToDouble(txtDiscper.Text.ToString());
                    }
                    

                    // The slab is matched on the discounted rate: rate 1000 with a 10 percent
                    // discount gives 1000 - 1000*10/100 = 900. Empty boxes count as zero, so an
                    // empty rate gives a taxable value of 0.
                    double taxable = cgstAmt - cgstAmt * dis / 100;

                    // An empty party state code, or one equal to Program.oGlobal.StateCode, fills
                    // CGST and SGST; any other code fills only IGST, and the unused boxes stay at
                    // "0".
                    bool cross = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        cross = false;
                    }
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    // Rows are checked in the order the table returns them; the first row whose
                    // start and end bound the taxable value inclusively wins and stops the loop.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double num, num1;
                        num = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        num1 = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());                      

                        // Example: with slabs 0-1000 and 1000.01-5000, a taxable value of 900
                        // matches the first row and the loop breaks; 1000 also matches the first
                        // row because both bounds are inclusive.
                        if (num <= taxable && num1 >= taxable)
                        {

                            if (!cross)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }

                        // A row with end rate 0 is applied whatever the taxable value, but the
                        // loop continues, so a later row that bounds the value, or a later end-0
                        // row, replaces its percentages. A row with start 0 and end 0 meets the
                        // range test above only for a taxable value of 0, and then the loop breaks
                        // there.
                        if (num1 == 0)
                        {
                            if (!cross)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }

                        }
                    }

                }
            }
            catch(Exception)
            {
                
            }

        }

        /// <summary>
        /// The three selection handlers form a chain: a tax type change reloads invoice types, an
        /// invoice type change reloads sales accounts, and a sales account change calls Get_InvNo.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();  
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
            
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types by passing 10 to ReadAllTaxType_DataTable and preselects the item whose
        /// Z_Id is 10. DisplayMember and ValueMember are set before DataSource so the binding uses
        /// those columns from the start. An empty result leaves the combo as it was, and errors are
        /// ignored.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();

                objTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 10);

                if (dtTaxType.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTaxType;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Reads invoice types for the tax type selected in cmbtaxtype and preselects Z_ID 2. With
        /// no tax type selected, SelectedValue is null, the ToString call throws, and the empty
        /// catch leaves cmbInvType unchanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInvType = new DataTable();
                Int32 intITP = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                objInvType.Read_InvoiceType_DataTable(intITP, ref dtInvType);

                if (dtInvType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtInvType;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Loads sales accounts filtered by the selected tax type and invoice type, together with
        /// Program.oGlobal.GrpSales, Program.oGlobal.GSTSalesRetrunAcc and the fixed arguments "G"
        /// and "", then selects the first entry. Both combos must already have a selection, since
        /// each SelectedValue is parsed as an integer.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                Int32 intITP = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                Int32 intINVType = Int32.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                Int32 iIndx = 0;


                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), intITP, intINVType, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // Runs even when no rows came back; if cmbSales then has no items, setting index 0
                // throws and the empty catch swallows it.
                cmbSales.SelectedIndex = iIndx;
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Every edit of the rate box reruns the slab lookup first, so the percentage boxes are
        /// already refreshed when GST_Fuction is called.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }



        /// <summary>
        /// Switches the whole DataGridView2 between read-only and editable each time a cell is
        /// entered, based on that cell alone. Rows 0, 1 and 2 and the last row are fully locked. In
        /// the other rows only columns 11 up to the second-to-last column can be edited. For
        /// example, entering column 11 of row 3 unlocks the grid, and entering column 10 of that
        /// row locks it again.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell objCell = DataGridView2.CurrentCell;
                Int32 Rowcount = DataGridView2.Rows.Count;
                Int32 intColIndex = objCell.ColumnIndex;
                Int32 intRowIndex = objCell.RowIndex;

                if (intRowIndex == 0 || intRowIndex == 1 || intRowIndex == 2 || intRowIndex == Rowcount -1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                {
                    if (intColIndex <= 10 || intColIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;

                    }
                }


            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Does nothing while blnGridChanged is false; the other grid handlers here clear the flag
        /// around their bulk edits so this method skips them. Otherwise it recalculates the grid
        /// with AmiGridView.RcptPymtGridCalculate and copies the last row's column 11 into
        /// txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();


                    // Reference rebuilding runs only when the INI at Program.oGlobal.CompanyIni
                    // has AutoUpdateRefNo set to "T" in section SalesRGInvoiceNew; a missing key
                    // reads as "F".
                    if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "AutoUpdateRefNo", "F") == "T")
                    {
                        string strRefNo = "";
                        // Scans rows 3 to Count-2 for rows whose column 0 is "I" and whose column
                        // 11 amount is above zero, and joins their column 4 values with commas.
                        // Rows holding 101 and 205 give "101,205" once the trailing comma is cut.
                        // A null column 0 or column 4 throws and ends the scan, and the error is
                        // shown and logged.
                        for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                        {
                            if (DataGridView2[0, i].Value.ToString() == "I")
                            {
                                double dblAmt = 0;
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    dblAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                if (dblAmt > 0)
                                {
                                    strRefNo = strRefNo + DataGridView2[4, i].Value.ToString() + ",";
                                    //Ref date get again , if multiple ref found
                                    dtpRefDate.Text = DataGridView2[6, i].Value.ToString();
                                }
                            }
                        }

                        // With no qualifying row, the reference box is cleared rather than left
                        // with its old text.
                        if (strRefNo.Length > 0)
                        {
                            txtRefNo.Text = strRefNo.Substring(0, strRefNo.Length - 1);
                        }
                        else
                        {
                            txtRefNo.Text = "";
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles clicks on the checkbox column 1 of data rows only, toggling the row and filling
        /// its column 11 amount. The inputs come from column 11 of row 1, row 2 and the last row,
        /// and from the clicked row's column 20; null or empty cells count as zero.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string pflag = "F";
                if (e.RowIndex > 2 && e.RowIndex != (DataGridView2.Rows.Count - 1))
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;

                        double dblGAmt = 0, dblRAmt = 0, dblBal = 0, dblTAmt = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                            dblGAmt = double.Parse(DataGridView2[11, 1].Value.ToString());

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                            dblRAmt = double.Parse(DataGridView2[11, 2].Value.ToString());

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                            dblBal = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());

                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                            dblTAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());

                        // When the last row's total already exceeds row 1's amount, the clicked
                        // row is reset to 0 and unticked while blnGridChanged is held false, so
                        // those two writes skip recalculation. The flag is then restored, and
                        // DataGridView2_CellValueChanged is called once to recompute the grid.
                        if (dblTAmt > dblGAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }


                        // The cell may hold "0"/"1" or a boolean, so the numeric strings are
                        // tested before Convert.ToBoolean, which would throw on them. Ticking is
                        // refused, with nothing changed, while row 2's column 11 amount is zero.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblRAmt == 0)
                                return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            pflag = "T";
                        }
                        else if(!Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (dblRAmt == 0)
                                return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            pflag = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                pflag = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                pflag = "F";
                            }
                        }

                        // A ticked row receives the smaller of row 2's amount and the row's column
                        // 20 balance: 500 against a balance of 300 gives 300, and 200 against 300
                        // gives 200. An unticked row is set back to 0.
                        if (pflag == "T")
                        {

                            if (dblRAmt >= dblBal)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblBal.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblRAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps rows 1 and 2 of DataGridView2 in step with the total. If the received amount
        /// already exceeds the new total, every row from 1 to Count-2 marked "I" in column 0 with a
        /// non-empty column 11 is zeroed and unticked first. For example, total 1000 with 1200
        /// received clears those allocations and writes 1000 to both rows, while total 1200 with
        /// 1000 received only writes 1200 to them. Non-numeric text in either box throws, and the
        /// error is shown and logged.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double tot = 0, recamt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    tot = Convert.ToDouble(txtTotal.Text.ToString());

                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                    recamt = Convert.ToDouble(txtRecAmt.Text.ToString());

                if (recamt > tot)
                {
                    if (recamt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged is cleared around the clearing loop and restored
                            // before rows 1 and 2 are written, so only those last two writes would
                            // pass DataGridView2_CellValueChanged's flag check.
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count-1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;


                            DataGridView2[11, 1].Value = tot.ToString();
                            DataGridView2[11, 2].Value = tot.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = tot.ToString();
                        DataGridView2[11, 2].Value = tot.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }

}
