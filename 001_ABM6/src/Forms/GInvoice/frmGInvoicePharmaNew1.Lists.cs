/*
 * Loads a saved invoice's charge, tax and total figures into the fixed footer rows at the bottom
 * of dataGridView1, unpacking a comma-packed percentage string for each charge or tax row. It also
 * looks up GST percentages for the selected HSN code from the entered rate and the party's state
 * code, and re-runs that lookup whenever the rate text changes. The tax type, invoice type and
 * sales account combos fill in a cascade: each SelectedIndexChanged handler refills the next
 * combo, and the last one calls Get_InvNo. Picking a batch fills stock, rates and expiry from the
 * batch record. The remaining handlers build the invoice number from an INI template, switch the
 * cash/bank account list, suppress some grid data errors for null cells and filter key presses to
 * digits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using Weldano;

using ABM6_Item;
using ABM6_Account;
using System.Reflection;
using ABM6_Reference;
using System.Data;
using ObbeNix;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Invoice;
using ClassLibrary1;
using IxveRix;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
        /// <summary>
        /// Writes into the last 33 grid rows, each addressed by its offset from Rows.Count: -33
        /// first subtotal, -32..-28 charges 1-5, -27 subtotal, -26..-22 taxes 1-5, -21 subtotal,
        /// -20..-16 charges 6-10, -15 subtotal, -14..-10 taxes 6-10, -9 subtotal, -8..-4 charges
        /// 11-15, -3 subtotal, -2 round off, -1 bill amount. Column 3 holds the description and
        /// column 55 the amount. For example, with 40 rows Charges01 lands on row 8 and the bill
        /// amount on row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // For Round OFf............,

                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    // The round-off row's column 0 is unchecked only for "F"; any other flag
                    // value, including an empty one, checks it.
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // If the grid has fewer than 33 rows this index is negative, and the exception
                // jumps to the catch with nothing written.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc writes columns 31, 5, 34 and 2, so it never overwrites the
                // description or amount cells set around it. It catches its own parse errors, so
                // one bad percentage string doesn't stop the rest of the fill.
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

                // Taxes 1-5 follow the same three-step pattern: description, unpacked percentage
                // string, then amount.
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

                // Charges 6-10 sit between the third and fourth subtotals.
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString(); ;
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString(); ;
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString(); ;
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString(); ;
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString(); ;
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6-10 use the same column layout as the first five taxes.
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

                // Charges 11-15 are the last block before the final subtotal, round-off and bill
                // rows.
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
                // The round-off amount shares row Count-2 with the checkbox set at the start of
                // the method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception exc)
            {
                // Any exception stops the fill partway, so rows before the failing one keep their
                // new values and later rows keep their old ones; the message is shown and written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields. Field 1 goes to column 31, field 2 goes
        /// to column 5 after a round trip through double, field 3 goes to column 34 and field 4
        /// goes to column 2. Everything after the fourth comma is field 5, which is appended to
        /// column 34 unless it is "#". Example: "A,5.00,B,C,#" gives "A", "5", "B" and "C";
        /// "A,5,B,C,D" puts "BD" in column 34.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string PercString;
                string PercStr;
                string strNum;
                double ChargesPerc;
                string ChargesFig;
                string strType;
                string strCalWor;
                PercStr = strPerc;
                // Each step cuts off one field and its comma; the remaining length is the old
                // length minus the field length minus one, which reaches exactly to the end. With
                // fewer than four commas IndexOf returns -1 and Substring throws, and a null
                // strPerc throws as well; both go to the catch.
                PercString = PercStr.Substring(0, PercStr.IndexOf(','));
                PercStr = PercStr.Substring((PercStr.IndexOf(',')) + 1, PercStr.Length - PercString.Length - 1);
                strNum = PercStr.Substring(0, PercStr.IndexOf(','));
                PercStr = PercStr.Substring((PercStr.IndexOf(',')) + 1, PercStr.Length - strNum.Length - 1);
                ChargesPerc = Convert.ToDouble(strNum);

                ChargesFig = PercStr.Substring(0, PercStr.IndexOf(','));
                PercStr = PercStr.Substring((PercStr.IndexOf(',')) + 1, PercStr.Length - ChargesFig.Length - 1);

                strType = PercStr.Substring(0, PercStr.IndexOf(','));
                PercStr = PercStr.Substring((PercStr.IndexOf(',')) + 1, PercStr.Length - strType.Length - 1);
                strCalWor = PercStr;

                dataGridView1[31, intRow].Value = PercString;
                dataGridView1[5, intRow].Value = ChargesPerc.ToString();
                // The cell set here is reassigned by the branch below, so the branch decides the
                // final value.
                dataGridView1[34, intRow].Value = ChargesFig;
                dataGridView1[2, intRow].Value = strType;
                // "#" means there is no extra text; any other fifth field is appended with no
                // separator.
                if (strCalWor == "#")
                {
                    dataGridView1[34, intRow].Value = ChargesFig;

                }
                else
                {
                    dataGridView1[34, intRow].Value = ChargesFig + strCalWor;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Positions the HSN popup list at 250 px right and 150 px down from gbWork's location,
        /// sizes it 420 by 350 and gives it the company object.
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
        /// Clears all three GST percentages to "0", then fills them only if an HSN code is
        /// selected. Each slab row of that code is tried in order, and the first row whose
        /// start-to-end range contains the rate sets the rates and ends the loop. A row with end
        /// rate 0 sets its rates but doesn't end the loop, so a later row can override it. Example:
        /// rows (0..0, CGST 6) and (0..1000, CGST 2.5) with rate 500 give 2.5; with rate 2000 they
        /// give 6.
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
                    // GstFlag false selects CGST plus SGST, and true selects IGST only. It turns
                    // false when the party state code is empty or equals the company state code.
                    bool GstFlag = true;

                    //As Talked with Behaviour If Compnay State code and Customer State Code Same then..........,
                    // Then give CGST and SGST ............,


                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        GstFlag = false;
                    }

                    DataTable dtb = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtb, alstHSNCode.SelId);
                    for (int i = 0; i < dtb.Rows.Count; i++)
                    {
                        double dblStartRate = 0;
                        double dblEndRate = 0;
                        double dblceate = 0;
                        // An empty rate counts as 0. Text that isn't a number throws, and the
                        // empty catch below leaves the percentages at whatever was set last, "0"
                        // if no row matched yet.
                        if (txtRate.Text != "")
                        {
                            dblceate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        // A missing or non-numeric slab boundary also throws into the empty catch
                        // and ends the lookup silently.
                        dblStartRate = double.Parse(dtb.Rows[i]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dtb.Rows[i]["HT_EndRate"].ToString());
                        //if MRP is Between
                        if (dblStartRate <= dblceate && dblEndRate >= dblceate)
                        {
                            // Only the boxes for the chosen GST mode are set; the other mode's
                            // boxes stay at the "0" set above.
                            if (!GstFlag)
                            {
                                txtcgstper.Text = dtb.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtb.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtb.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        //Incase range is not specified......,
                        if (dblEndRate == 0)
                        {
                            if (!GstFlag)
                            {
                                txtcgstper.Text = dtb.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtb.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtb.Rows[i]["HT_IGST"].ToString();
                            }

                        }

                    }

                }



            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setting DataSource or SelectedValue inside the fill methods can raise these
        /// SelectedIndexChanged events themselves, so one change may run the whole chain through to
        /// Get_InvNo.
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
        /// Reads tax types with the argument 10, binds z_taxtype as the display text and Z_Id as
        /// the value, and preselects value 10. If no rows come back the combo keeps its previous
        /// contents, and errors are swallowed.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType objTax = new TaxType(Program.MyCmp2);
                System.Data.DataTable dtbLoc = new System.Data.DataTable();

                objTax.ReadAllTaxType_DataTable(ref dtbLoc, 10);

                if (dtbLoc.Rows.Count > 0)
                {
                    this.cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    this.cmbtaxtype.DataSource = dtbLoc;
                    this.cmbtaxtype.SelectedValue = 10;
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

                DataTable ObjTable = new DataTable();

                // A null SelectedValue throws here, so the invoice types are not refilled; the
                // empty catch hides this.
                int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType InvType = new InvoiceType(Program.MyCmp2);
                InvType.Read_InvoiceType_DataTable(TaxId, ref ObjTable);

                if (ObjTable.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = ObjTable;
                    // Invoice type id 2 is preselected after each refill.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Loads the sales accounts for the current tax type and invoice type, using the sales
        /// group and the GST sales-return account setting. It preselects the configured GST sales
        /// account when that is positive, and otherwise the first row.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvTypeId = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtbval = new DataTable();
                int SelectedIndex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxId, InvTypeId, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtbval);// Get the Sales Head

                if (dtbval.Rows.Count > 0)
                {
                    this.cmbSales.DisplayMember = "AM_AccName";
                    this.cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dtbval;

                }
                // This selection runs even when no rows came back. On an empty combo,
                // SelectedIndex 0 throws ArgumentOutOfRangeException, which the empty catch
                // swallows.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = SelectedIndex;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// The HSN lookup runs first, so GST_Fuction is called after the GST percentage boxes have
        /// been refreshed for the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        private void txtptr_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtpts_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtmrp_TextChanged(object sender, EventArgs e)
        {

        }

        private void dtpExpdate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Takes the batch id from the selected AmisysItem's Value, shows the stock summary for the
        /// current item and that batch, then copies packing, three purchase rates, expiry and sale
        /// rate from the batch record read with "P". There is no catch here, so a null selection or
        /// a failed read goes to the caller.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {

            ABM6_Item.Item i = new ABM6_Item.Item();
            Int64 BatchId = ((AmisysItem)cmbbatch.SelectedItem).Value;
            this.txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId, BatchId).ToString();
            i = Program.ObjItemDL.ReadItemNew(long.Parse(BatchId.ToString()), "P");
            
            this.txtPacking.Text = i.Packing__IM_Packing.ToString();


            // txtmrp takes PurchaseRate4, txtpts takes PurchaseRate2 and txtptr takes
            // PurchaseRate3, as the property names stand.
            this.txtmrp.Text = i.PurchaseRate4__IM_PRate4.ToString();
            this.txtpts.Text = i.PurchaseRate2__IM_PRate2.ToString();
            this.txtptr.Text = i.PurchaseRate3__IM_PRate3.ToString();

            // The expiry value is turned into text and parsed back with the current culture's date
            // format.
            this.dtpExpdate.Value = Convert.ToDateTime(i.ExpDate__IM_ExpDate.ToString());

            // The sale rate is set last; if the text changes, txtRate_TextChanged re-runs the HSN
            // and GST lookup with this rate.
            this.txtRate.Text = i.SaleRate1__IM_SRate1.ToString();

        }



        /// <summary>
        /// Opens the batch form modally for the current item with PFlag "T", disposes it after it
        /// closes, then reloads the batch combo.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            Forms.Item.BatchNew frmBatch = new Forms.Item.BatchNew();
            frmBatch.PItemId = alstItem.SelId;
            frmBatch.PFlag = "T";
            frmBatch.ShowDialog();
            frmBatch.Dispose();

            Fill_ComboBatch(alstItem.SelId);
        }
        /// <summary>
        /// Rebuilds the batch combo from the item's batch list read with "P". Each entry pairs the
        /// batch name with its item id, which cmbbatch_SelectedIndexChanged reads back as Value. An
        /// empty list leaves the combo cleared.
        /// </summary>
        public void Fill_ComboBatch(Int64 Id)
        {
            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> ItemDtl = new List<ABM6_Item.Item>();

                ItemDtl = Program.ObjItemDL.comboItem(Id, "P");

                if (ItemDtl.Count > 0)
                {
                    for (int i = 0; i < ItemDtl.Count; i++)
                    {
                        cmbbatch.Items.Add(new Weldano.AmisysItem(ItemDtl[i].Name__IM_ItemName.ToString(),
                            ItemDtl[i].Id__IM_ItemId));
                    }
                    // The combo's text is set to the first batch's display string.
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
                }




            }

            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Cancels the grid's default error handling only for three exact framework messages, and
        /// only when the cell value is null. Any other message, or a non-null value, is left to the
        /// grid's default handling. The check compares message text, so messages worded differently
        /// won't match.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                    // Returns so the checkbox message test below is skipped.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)

                    e.ThrowException = false;


            }
        }

        /// <summary>
        /// The string invoice number is rebuilt only when the prefix changes.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Reads the template from the company INI file (section SalesGInvoiceNew, key
        /// strInvoiceFormat, default "PFX-INVOICENO-SFX") and replaces PFX, INVOICENO, INVNO and
        /// SFX in that order. Text inserted by an earlier step can be matched by a later one; a
        /// prefix "SFX" would be replaced by the suffix. Example: prefix "AB", invoice number "12"
        /// and no suffix turn the default template into "AB-12"; with suffix "X" it becomes
        /// "AB-12-X".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strFormat = "";
                strFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                strFormat = strFormat.Replace("PFX", txtPrefix.Text.ToString());
                strFormat = strFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strFormat = strFormat.Replace("INVNO", txtInvNo.Text.ToString());

                if (txtSuffix.Text.Length > 0)
                {
                    strFormat = strFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // Only "-SFX" is removed, so a template with SFX and no dash before it keeps
                    // the literal "SFX" when the suffix is empty.
                    strFormat = strFormat.Replace("-SFX", "");
                }

                txtStrInvNo.Text = strFormat;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Allows only the digits 0-9 and backspace (char 8); every other character is marked
        /// handled and dropped.
        /// </summary>
        private void txtpatientNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Passes the combo's visible text to fill_comboBankSales, which compares it with fixed
        /// strings.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboBankSales(this.cmbCashCredit.Text);
        }



        /// <summary>
        /// "Cash Sale" loads the cash group's accounts and any other text loads the bank group's
        /// accounts. The configured cash account is preselected only for cash sales when it is
        /// positive; otherwise the first row is selected. The bank combo and label2 are hidden only
        /// for exactly "Credit Sale". Example: "Credit Sale" loads the bank accounts, selects the
        /// first one and hides both controls.
        /// </summary>
        public void fill_comboBankSales(string GrpFlag)
        {
            try
            {

                DataTable dtbval = new DataTable();
                int SelectedIndex = 0;

                if (GrpFlag == "Cash Sale")
                {
                    Program.ObjAccountDL.ReadAllgrpByGroupId_DataTable(ref dtbval, Program.oGlobal.GrpCash.ToString()); //Read ALL Cash/Bank

                }
                else
                {
                    Program.ObjAccountDL.ReadAllgrpByGroupId_DataTable(ref dtbval, Program.oGlobal.GrpBank.ToString()); //Read ALL Cash/Bank

                }

                if (dtbval.Rows.Count > 0)
                {

                    this.cmbBank.DisplayMember = "AM_AccName";
                    this.cmbBank.ValueMember = "AM_AccId";
                    this.cmbBank.DataSource = dtbval;
                }
                if (Program.oGlobal.cashAcc > 0 && GrpFlag == "Cash Sale")
                {
                    cmbBank.SelectedValue = Program.oGlobal.cashAcc;

                }
                else
                {
                    // On an empty result SelectedIndex 0 throws into the empty catch, which also
                    // skips the visibility step below.
                    cmbBank.SelectedIndex = SelectedIndex;

                }

                if (GrpFlag == "Credit Sale")
                {
                    cmbBank.Visible = false;
                    label2.Visible = false;

                }
                else
                {
                    cmbBank.Visible = true;
                    label2.Visible = true;
                }
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Same filter as txtpatientNo_KeyPress: digits and backspace pass, and every other
        /// character is dropped.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}
