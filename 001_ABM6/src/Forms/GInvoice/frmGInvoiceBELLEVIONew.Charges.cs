/*
 * Supports a GST invoice entry form. It rebuilds the fixed footer rows of dataGridView1 from a
 * loaded ObjInvoice, where each stored charge or tax percentage string is split into formula,
 * percent, slab entry and calculate-on cells. It also chains the tax type, invoice type and sales
 * account combos to invoice numbering. Other handlers pick HSN tax percentages by rate slab and
 * state code, guard key and barcode input, and build the displayed invoice number from an INI
 * format. The handlers share the grid layout, the text boxes and Program.oGlobal settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;


using ABM6_Reference;
using ABM6_Item;
using ABM6_Invoice;
using LorraTor;

using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIONew : Form
    {
        /// <summary>
        /// Writes the saved totals, charges, taxes, round-off and bill amount into rows counted
        /// back from the end of the grid, so the footer must be the last 33 rows. From the bottom:
        /// -1 bill amount, -2 round off, -3 TotalAmt06, -4..-8 charges 15..11, -9 TotalAmt05,
        /// -10..-14 taxes 10..6, -15 TotalAmt04, -16..-20 charges 10..6, -21 TotalAmt03, -22..-26
        /// taxes 5..1, -27 TotalAmt02, -28..-32 charges 5..1, -33 TotalAmt01. With 40 rows,
        /// Charges01 lands on row 8.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row is a checkbox. A stored flag of "F" clears it and
                // any other value ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Column 3 holds the description and column 55 the amount. Total rows get only an
                // amount.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Decodes the stored percentage string into columns 31, 5, 34 and 2 of the same
                // row. A malformed string is reported inside ReversSetChargesPerc, so filling
                // continues.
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

                // The TCS percentage string has its tokens rewritten before decoding: every "="
                // becomes "%", every "-" becomes "+", and "Charges_11" becomes "TCS". The other
                // rows decode their strings unchanged.
                string TCSPer = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                TCSPer = TCSPer.Replace("=", "%");
                TCSPer = TCSPer.Replace("-", "+");
                TCSPer = TCSPer.Replace("Charges_11", "TCS");
                // The TCS combo is switched to "Yes" only for a positive amount. A zero or
                // negative amount leaves whatever the combo already shows.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, TCSPer);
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

                // The round-off amount shares its row with the checkbox set at the top of the
                // method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception exc)
            {
                // Everything runs in one try block, so an exception here, such as a too-short grid
                // giving a negative row index, leaves every later footer row unfilled. The message
                // is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Expects strPerc shaped as "formula,percent,slabEntry,calculateOn,calType" with at least
        /// four commas. The formula therefore cannot itself contain a comma, and anything after the
        /// fourth comma, commas included, becomes calType. Example: "A+B,18.00,3,B,#" puts "A+B" in
        /// column 31, "18" in column 5, "3" in column 2's neighbour column 34, and "B" in column 2.
        /// A calType of "X" instead makes column 34 "3X".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTempbal = "";
                strTempbal = strPerc;
                // Each step cuts the text before the next comma and keeps the remainder. The
                // remainder length is the current length minus the taken part minus one for the
                // comma. A missing comma makes IndexOf return -1, and Substring then throws into
                // the catch below.
                string strFormula = strTempbal.Substring(0, strTempbal.IndexOf(','));
                strTempbal = strTempbal.Substring(strTempbal.IndexOf(',') + 1, strTempbal.Length - strFormula.Length - 1);


                string strPercTemp = strTempbal.Substring(0, strTempbal.IndexOf(','));
                strTempbal = strTempbal.Substring(strTempbal.IndexOf(',') + 1, strTempbal.Length - strPercTemp.Length - 1);

                // The percent is parsed with the current culture and written back through
                // ToString, so "18.00" shows as "18". Non-numeric text throws before any cell of
                // this row is written.
                double dbltemppercent = Convert.ToDouble(strPercTemp);


                string tempslabentryno = strTempbal.Substring(0, strTempbal.IndexOf(','));
                strTempbal = strTempbal.Substring(strTempbal.IndexOf(',') + 1, strTempbal.Length - tempslabentryno.Length - 1);

                string strCalType;

                string strCalculateOn = strTempbal.Substring(0, strTempbal.IndexOf(','));
                strTempbal = strTempbal.Substring(strTempbal.IndexOf(',') + 1, strTempbal.Length - strCalculateOn.Length - 1);

                strCalType = strTempbal;

               
                // The cells are only written after every field has parsed, so a failure leaves the
                // row's previous values intact.
                dataGridView1[31, intRow].Value = strFormula;
                dataGridView1[5, intRow].Value = dbltemppercent.ToString();

                dataGridView1[34, intRow].Value = tempslabentryno;
                dataGridView1[2, intRow].Value = strCalculateOn;

                // A calType of "#" leaves the slab entry bare in column 34. Any other calType is
                // appended to it, so column 34 ends up carrying both values.
                if (strCalType == "#")
                {
                    dataGridView1[34, intRow].Value = tempslabentryno;

                }
                else
                {
                    dataGridView1[34, intRow].Value = tempslabentryno + strCalType;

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
        /// Positions the HSN popup list 250 by 150 pixels from the gbWork group box, sizes it to
        /// 420 by 350, and binds it to the shared company object.
        /// </summary>
        private void alstHSNCode_ShowList()
        {


            alstHSNCode.X_Axis = this.gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = this.gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;

        }


        /// <summary>
        /// A rate list change re-runs the item selection so item values are re-read. Nothing
        /// happens while no item is selected.
        /// </summary>
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (alstItem.SelId > 0)
            {
                alstItem_SelIndexChanged();
            }
        }

        /// <summary>
        /// This handler and the two below form a cascade: tax type refills invoice types, invoice
        /// type refills sales accounts, and sales account fetches the invoice number. Assigning a
        /// combo's DataSource can itself raise SelectedIndexChanged, which carries the chain on.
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
        /// Loads tax types with argument 10 and preselects the entry whose Z_Id is 10. An empty
        /// result leaves the combo as it was, and any exception is swallowed without a message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType taxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                System.Data.DataTable dt = new DataTable();
                taxType.ReadAllTaxType_DataTable(ref dt, 10);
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

        /// <summary>
        /// Needs a selected tax type. A missing SelectedValue throws, and the exception is
        /// swallowed, so the invoice type combo simply stays unchanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();

                int taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType invoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                invoiceType.Read_InvoiceType_DataTable(taxtype, ref dt);
              
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID"; ;
                    cmbInvType.DataSource = dt;
                    // The last row of the returned table becomes the default invoice type.
                    cmbInvType.Text = cmbInvType.GetItemText(cmbInvType.Items[dt.Rows.Count - 1]);
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Needs both the tax type and the invoice type combos to have values. The account list is
        /// bound only when rows come back, but the default selection below runs either way.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();

                int intSelIndex = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), taxtype, intInvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);

                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }

                // Default account rule: for "TaxFree", SalesAcc is selected when it is positive;
                // otherwise the binding's own selection stays. For any other tax type, GSTSalesAcc
                // is selected when positive, else the first item. Setting a SelectedValue that is
                // not in the list leaves the selection unchanged.
                if (cmbtaxtype.Text == "TaxFree")
                {

                    if (Program.oGlobal.SalesAcc > 0)
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                }
                else
                {

                    if (Program.oGlobal.GSTSalesAcc > 0)
                        cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                    else cmbSales.SelectedIndex = intSelIndex;
                }

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Resets the CGST, SGST, IGST and cess percentages to "0" first, so a failed or empty
        /// lookup leaves zeros. It then chooses a slab for the current rate from the selected HSN
        /// code's transaction rows.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtCessPer.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {
                    // Despite its name, the flag is false when the party state code is blank or
                    // equals the company's state. The false case fills CGST, SGST and cess, and
                    // the true case fills IGST and cess.
                    bool boolIntraState = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        boolIntraState = false;
                    }


                    DataTable dt = new DataTable();

                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        double dblStratRate = 0;
                        double dblEndRate = 0;
                        double dblrate = 0;
                        // A blank rate counts as 0. Non-numeric text throws, and the exception is
                        // swallowed with the fields left at "0".
                        if (txtRate.Text != "")
                        {
                            dblrate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        dblStratRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // The emptiness test reads the first row, but the copied value comes from
                        // the row being visited. The last row visited therefore decides
                        // txtCessType. A DBNull value converts to "" and so fails the test.
                        if (dt.Rows[0]["HM_CessCalculateOn"] != null && dt.Rows[0]["HM_CessCalculateOn"].ToString() != "")
                        {
                        
                            txtCessType.Text = dt.Rows[i]["HM_CessCalculateOn"].ToString();
                        
                        }
                        // The first row whose StartRate <= rate <= EndRate wins and ends the loop.
                        // Example with rows (0, 1000) and (1000.01, 0): a rate of 500 matches row
                        // 0 and stops there.
                        if (dblStratRate <= dblrate && dblEndRate >= dblrate)
                        {

                            if (boolIntraState == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }

                           
                           
                            break;
                        }
                        else if (dblEndRate == 0)
                        {
                            if (boolIntraState == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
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
        /// A blank barcode does nothing. On a match, the item list takes the id and name from the
        /// first returned row and focus moves to pieces. With no match, the current item selection
        /// stays.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            if (txtBarCode.Text == "")
            {

            }
            else
            {
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dt);

                if (dt.Rows.Count > 0)
                {
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();
                }

            }
        }

        /// <summary>
        /// Opens the modal keyword picker on every key press in the colour box, with no key filter.
        /// Returns and arrows open it too, with EnterKeyPressed telling the picker which case it
        /// is.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList FrmDetail = new ABM_6.MDI.frmList();
                FrmDetail.strKeyCode = "Color"; FrmDetail.Text = "Color"; FrmDetail.intKeyNo = 33;
                // The second test overrides the first. A letter key A..Z seeds the picker's search
                // with that letter, and any other key clears it.
                if (e.KeyValue >= System.Convert.ToInt32(Keys.A) && e.KeyValue <= System.Convert.ToInt32(Keys.Z)) FrmDetail.InputText = e.KeyCode.ToString();
                if (System.Convert.ToInt32(e.KeyCode) >= System.Convert.ToInt32(Keys.A) && System.Convert.ToInt32(e.KeyCode) <= System.Convert.ToInt32(Keys.Z)) FrmDetail.InputText = System.Convert.ToString(e.KeyCode);
                else FrmDetail.InputText = "";

                List<ABM6_Item.Keyword> keyword = new List<ABM6_Item.Keyword>();
                {
                    keyword = Program.ObjKeywordDL.FillList(FrmDetail.intKeyNo);
                }
                List<AmisysItem> Myitem = new List<AmisysItem>();
                {
                    // Each keyword becomes a picker item made from its value and group number.
                    for (int i = 0; i < keyword.Count; i++)
                    {
                        Myitem.Add(new AmisysItem(keyword[i].KeyValue__Z_KeyValue, keyword[i].GrpNo__Z_GrpNo));
                    }
                }
                FrmDetail.Myitems = Myitem;
                FrmDetail.X_Axis = gbWork.Location.X + 115;
                FrmDetail.Y_Axis = txtColor.Location.Y - 5;
                FrmDetail.W_Width = 320; FrmDetail.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    FrmDetail.EnterKeyPressed = true;
                else FrmDetail.EnterKeyPressed = false;

                // After the dialog closes, the chosen text goes into txtColor and a simulated TAB
                // moves focus to the next control.
                FrmDetail.ShowDialog();
                SelItem = FrmDetail.SelItem;
                txtColor.Text =SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The HSN slab choice depends on txtRate, so every change re-runs the GST routine and then
        /// the slab lookup.
        /// </summary>
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
          
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_Leave(object sender, EventArgs e)
        {

        }

        private void txtBarCode_Layout(object sender, LayoutEventArgs e)
        {

        }

        /// <summary>
        /// Leaving the customer list sends focus to the barcode box.
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {

            txtBarCode.Focus();
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing the form resets the global HideAllForm flag to "F".
        /// </summary>
        private void frmGInvoiceBELLEVIONew_FormClosing(object sender, FormClosingEventArgs e)
        {

            Program.oGlobal.HideAllForm = "F";
        }

        /// <summary>
        /// Digits and backspace are always accepted. Once the text holds a '.', a further '.' is
        /// refused but '-' still passes. Once it holds a '-', a further '-' is refused but '.'
        /// passes. Example: with "12.5", '.' is rejected and '-' accepted. Only presence is
        /// checked, not position, and other control characters such as copy and paste shortcuts are
        /// refused.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtPcs.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            else if (txtPcs.Text.Contains('-'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.' && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Suppresses exactly three grid data errors, matched by their full message text, and only
        /// when the cell value is null. All other errors keep the grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }

            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
        }

       

        /// <summary>
        /// Any prefix edit rebuilds the composed invoice number right away.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds txtStrInvNo by replacing the tokens PFX, INVOICENO, INVNO and SFX in a format
        /// read from the company INI. The default format is "PFX-INVOICENO-SFX". Example: prefix
        /// "GS", invoice no "105" and no suffix give "GS-105-SFX" and then "GS-105". A suffix "A"
        /// gives "GS-105-A".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string format = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                format = format.Replace("PFX", txtPrefix.Text.ToString());
                format = format.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                format = format.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    format = format.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With an empty suffix only the token "-SFX" is removed. A format that places
                    // SFX without a leading dash keeps the literal text "SFX".
                    format = format.Replace("-SFX", "");
                }
                txtStrInvNo.Text = format;
                
            }
            catch (Exception exc)
            {
                // Any failure, such as an unreadable INI file, is shown and logged, and
                // txtStrInvNo keeps its previous text.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
