/*
 * Copies a loaded invoice's charge, tax, subtotal, round-off and bill amounts into a fixed block
 * of rows at the bottom of the item grid, and unpacks each comma-packed percentage string into
 * several cells of the same row. It also looks up HSN rate bands to fill either the CGST/SGST
 * boxes or the IGST box, and chains three combo fills (tax type, then invoice type, then account)
 * through their selection-changed handlers. The second grid, DataGridView2, is a bill list:
 * ticking a row allocates an amount to it, and recalculation runs only while the shared flag
 * blnGridChanged is true. Code that edits that grid sets the flag false first so its own edits do
 * not trigger a recalculation. Most handlers catch exceptions, show a message naming the form and
 * method, and write it to the exception log; the combo fills and the HSN lookup discard errors
 * silently.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Account.Defination;
using Weldano;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {
        /// <summary>
        /// Every row is addressed as Rows.Count minus an offset, so the last 33 rows form a fixed
        /// footer. From the bottom up: bill amount (-1), round-off (-2), subtotal 6 (-3), charges
        /// 15 to 11 (-4 to -8), subtotal 5 (-9), taxes 10 to 6 (-10 to -14), subtotal 4 (-15),
        /// charges 10 to 6 (-16 to -20), subtotal 3 (-21), taxes 5 to 1 (-22 to -26), subtotal 2
        /// (-27), charges 5 to 1 (-28 to -32), and subtotal 1 (-33). With 40 rows, subtotal 1 lands
        /// in row 7 and the bill amount in row 39. A grid with fewer than 33 rows gives a negative
        /// index, and the resulting exception is shown and logged.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row holds a tick box. Only the exact value "F" clears
                // it; any other flag value ticks it.
                if (this.ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Subtotal rows receive only an amount in column 55. They get no description and
                // no percentage.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax row is filled in the same order: description into column 3,
                // then the packed percentage spread over its cells, then the amount into column
                // 55. If the percentage string fails to parse, the helper reports its own error
                // and the amount is still written.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                this.ReversSetChargesPerc(dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows take the sixth subtotal, the round-off amount and the final
                // bill amount. All amounts are stored as strings.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message combines the form name, the name of the running method, the
                // exception text and its source. It is shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five fields at its first four commas, P1 to P5, and writes them to
        /// columns 31, 5, 34 and 2 of intRow. Example: "A,12.50,B,C,#" gives P1 "A" into column 31,
        /// "12.5" into column 5, "B" into column 34 and "C" into column 2. Any text after the
        /// fourth comma, including further commas, stays in P5. With fewer than four commas,
        /// IndexOf returns -1 and Substring throws; the error is shown and logged, and the cells
        /// written before the failure keep their new values.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;
                string P1, P2, P3, P4, P5;
                P1 = strTemp.Substring(0, strTemp.IndexOf(','));
                // IndexOf(',') equals P1.Length, so this takes everything after the comma.
                // Example: for "A,12.50,B,C,#" (12 characters) it starts at index 2 and takes 12 -
                // 1 - 1 = 10 characters, giving "12.50,B,C,#".
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - P1.Length - 1);

                P2 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - P2.Length - 1);

                // P2 must parse as a number under the current culture. Writing dblVal back as text
                // normalises it, so "12.50" is shown as "12.5".
                double dblVal = Convert.ToDouble(P2);

                P3 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - P3.Length - 1);

                P4 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - P4.Length - 1);


                P5 = strTemp;
                dataGridView1[31, intRow].Value = P1;
                dataGridView1[5, intRow].Value = dblVal.ToString();
                dataGridView1[34, intRow].Value = P3;
                dataGridView1[2, intRow].Value = P4;
                // When P5 is "#", column 34 keeps P3 alone. Any other P5 is appended, so P3 "B"
                // with P5 "X" gives "BX".
                if (P5 == "#")
                    dataGridView1[34, intRow].Value = P3;
                else
                    dataGridView1[34, intRow].Value = P3 + P5;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the HSN list relative to the gbWork group box, 250 to the right and 150 below it,
        /// with a fixed size of 420 by 350. It also hands the list the company object used for its
        /// data.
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
        /// Sets the three GST percentage boxes from the HSN bands of the selected code for the rate
        /// in txtRate. The boxes are reset to "0" first, so no selection, no matching band, or a
        /// swallowed error (such as a non-numeric rate) leaves zeros. An empty rate counts as 0.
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
                    bool blnSetigst;
                    blnSetigst = true;

                    // An empty party state code, or one equal to the company's state code, counts
                    // as intra-state and fills CGST and SGST. Any other code fills only IGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    { blnSetigst = false; }

                    DataTable dtblhsnamt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtblhsnamt, alstHSNCode.SelId);
                    // The first band whose inclusive range contains the rate wins and stops the
                    // loop. A band with end rate 0 is treated as open-ended: it sets the
                    // percentages but the loop continues, so a later matching band replaces them.
                    // Example: bands 0–1000 and 1000–0 with rate 500 stop at the first band. With
                    // rate 1500, the first band fails and the second sets its percentages because
                    // its end is 0.
                    for (int i = 0; i < dtblhsnamt.Rows.Count; i++)
                    {
                        double dblamt = 0;
                        double dblEndAmt = 0;
                        double dblRate = 0;
                        if (txtRate.Text != "")
                        {
                            dblRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        dblamt = double.Parse(dtblhsnamt.Rows[i]["HT_StartRate"].ToString());
                        dblEndAmt = double.Parse(dtblhsnamt.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive. A rate that sits exactly on a boundary shared
                        // by two bands takes the band that comes first in the table.
                        if (dblamt <= dblRate && dblEndAmt >= dblRate)
                        {
                            if (blnSetigst == false)
                            {
                                txtcgstper.Text = dtblhsnamt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtblhsnamt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtblhsnamt.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (dblEndAmt == 0)
                        {
                            if (blnSetigst == false)
                            {
                                txtcgstper.Text = dtblhsnamt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtblhsnamt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtblhsnamt.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Changing the tax type refills the invoice types. Setting their data source and selected
        /// value can raise the invoice-type handler, which refills the accounts, which in turn can
        /// raise Get_InvNo. The three handlers therefore run as one chain.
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
        /// Loads tax types using the argument 10 and preselects the entry whose Z_Id is 10. An
        /// empty result leaves the combo unchanged, and any error is discarded.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType objTT = new TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                objTT.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    this.cmbtaxtype.DisplayMember = "z_taxtype";
                    this.cmbtaxtype.ValueMember = "Z_Id";
                    this.cmbtaxtype.DataSource = dt;
                    this.cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Loads the invoice types for the selected tax type and preselects Z_ID 2. If no tax type
        /// is selected, SelectedValue is null and the parse throws; the error is discarded and the
        /// combo keeps its old list.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int ttid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType invType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                invType.Read_InvoiceType_DataTable(ttid,  ref dt);
                if (dt.Rows.Count > 0)
                {
                    this.cmbInvType.DisplayMember = "Z_InvType";
                    this.cmbInvType.ValueMember = "Z_ID";
                    this.cmbInvType.DataSource = dt;
                    this.cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads accounts from the purchase group, filtered by the selected tax type and invoice
        /// type, passing the job-work return account along with the arguments "G" and "".
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int  tt = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int ttype = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July
                                        (Program.oGlobal.GrpPurchase.ToString(), 
                                        tt, ttype, 
                                        Program.oGlobal.GSTJobworkReturnAcc.ToString(), "G", "",
                                        ref dt);
                if (dt.Rows.Count > 0)
                {
                    this.cmbSales.DisplayMember = "AM_AccName";
                    this.cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dt;
                }
                // This runs even when the query returns no rows. In that case it tries to select
                // the job-work return account from whatever list the combo already holds.
                cmbSales.SelectedValue = Program.oGlobal.GSTJobworkReturnAcc;
            }
            catch (Exception)
            { }
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The HSN lookup refreshes the percentage boxes first, so GST_Fuction runs after them
            // on the new values.
            alstHSNCode_SelIndexChanged();
            this.GST_Fuction();
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GST_Fuction();
            this.GST_Fuction_Grid();
        }

        /// <summary>
        /// An empty box, or text that is not a whole number, becomes invoice number 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int intInvno = 0;
            if (txtInvNo.Text.Length > 0)
            {
                int.TryParse(txtInvNo.Text, out intInvno);
            }
            // Recomputed on every keystroke. The parsed number, the document key
            // "PurchaseJobworkGNew" and the selected date are passed in, and the formatted result
            // is shown in txtInvoiceNo.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvno, "PurchaseJobworkGNew", dtpDate.Value);
        }

        /// <summary>
        /// DataGridView2 keeps three header rows (0 to 2) and a totals row at the end. Only clicks
        /// on column 1 of a row between them act. In the reads below, column 11 of row 1 is treated
        /// as the payment, column 11 of row 2 as the receipt, column 11 of the last row as the
        /// amount already utilised, and column 20 of the clicked row as its payable amount. Empty
        /// or null cells count as 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string paytype = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count-1!=e.RowIndex) 
                {
                    if (e.ColumnIndex == 1)
                    { 
                        blnGridChanged = true;
                        double dblPayment = 0;
                        double dblRcpt = 0; double dblPyaAmt = 0,dblRcptutilised=0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblPayment = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblRcpt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20,e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblPyaAmt = (double.Parse(DataGridView2[20, e.RowIndex].Value.ToString()));
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && 
                            DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                              dblRcptutilised = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the utilised total already exceeds the payment, the clicked row is
                        // cleared and unticked instead of toggled. The flag is lowered during
                        // these edits so they do not recalculate one by one, then recalculation is
                        // run once by calling the value-changed handler directly.
                        if (dblRcptutilised> dblPayment)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;    
                            blnGridChanged = true;
                            this.DataGridView2_CellValueChanged(sender,e);
                            return;
                        }

                        // The tick box may hold "0"/"1" or a Boolean. Unticked ("0" or false)
                        // becomes ticked, unless the receipt is 0, in which case nothing changes.
                        // Ticked ("1" or true) becomes unticked. A value that is neither throws
                        // inside Convert.ToBoolean and is reported.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblRcpt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            paytype = "T";
                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (dblRcpt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            paytype = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                paytype = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                paytype = "F";
                            }
                        }
                        if (paytype == "T")
                        {

                            // A ticked row is allocated the smaller of the receipt and its payable
                            // amount. With a receipt of 800, a payable of 500 gives 500; with a
                            // receipt of 300, it gives 300. The comparison uses the whole receipt,
                            // not what remains after other rows.
                            if (dblRcpt >= dblPyaAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblPyaAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblRcpt.ToString();
                            }
                        }
                        else
                        {
                            // With the flag still true, writing this cell raises the value-changed
                            // handler, which recalculates the totals.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs only while blnGridChanged is true. It recalculates the grid and copies the total in
        /// column 11 of the last row into txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }

                    // Reads the AutoUpdateRefNo key from the PurchaseGInvoiceNew section of the
                    // company INI file. A missing key counts as "T".
                    string strAuto = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "AutoUpdateRefNo", "T");
                    if (strAuto == "T")
                    {
                        string strBillNo = "";
                        // Scans only the body rows, skipping the three header rows and the totals
                        // row. It collects the column-4 value of each "P" row with a positive
                        // allocation, each followed by a comma. Two such rows holding 101 and 105
                        // give "101,105,". A null column 0 or column 4 throws and is reported.
                        for (int p = 3; p < DataGridView2.Rows.Count -1; p++)
                        {
                            if (DataGridView2[0, p].Value.ToString() == "P")
                            {
                                double dblutil = 0;
                                if (DataGridView2[11, p].Value != null && DataGridView2[11, p].Value.ToString() != "")
                                {
                                    dblutil = Convert.ToDouble(DataGridView2[11, p].Value.ToString());
                                }
                                if (dblutil > 0)
                                {
                                    strBillNo = strBillNo + DataGridView2[4, p].Value.ToString() + ",";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is set on the whole grid, not on a single cell, so it must be recomputed every
        /// time a cell is entered. Header rows 0 to 2 and the totals row are always read-only. In
        /// body rows, columns up to 10 and the last column are read-only. With 22 columns, only
        /// columns 11 to 20 accept edits.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int j, i;
                i = DataGridView2.Rows.Count;
                j = cell.ColumnIndex;
                int intRow = cell.RowIndex;

                if (intRow == 0 || intRow == 1 || intRow == 2 || intRow == i - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (j <= 10 || j == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the first two header amounts of DataGridView2 equal to the invoice total. If the
        /// received amount exceeds the total, every allocation on a "P" row is cleared before those
        /// amounts are reset. Example: total 1000 and received 1200 clear the allocations and write
        /// 1000; total 1000 and received 800 just write 1000. Empty boxes count as 0, and
        /// non-numeric text throws and is reported.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTot = 0; double dblrecamt = 0;
                if (this.txtTotal.Text != null && this.txtTotal.Text.ToString() != "")
                {
                    dblTot = Convert.ToDouble(this.txtTotal.Text.ToString());
                }

                if (this.txtRecAmt.Text != null && this.txtRecAmt.Text.ToString() != "")
                {
                    dblrecamt = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                }
                if (dblrecamt > dblTot)
                {
                    if (dblrecamt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // The flag is lowered so that clearing many rows does not recalculate
                            // after each one. It is raised again before rows 1 and 2 are written,
                            // so those writes trigger a single recalculation.
                            blnGridChanged = false;
                            // Unlike the scan in the value-changed handler, this loop starts at
                            // row 1. Rows 1 and 2 are therefore also cleared when their column 0
                            // holds "P".
                            for (int p = 1; p < DataGridView2.Rows.Count - 1; p++)
                            {
                                if (DataGridView2[0, p].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, p].Value != null && DataGridView2[11, p].Value.ToString() != "")
                                    {
                                        DataGridView2[11, p].Value = "0";
                                        DataGridView2[1, p].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblTot.ToString();
                            DataGridView2[11, 2].Value = dblTot.ToString();
                        }
                    }
                }
                else
                {
                    // The header amounts are written only when the grid has more than one row.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTot.ToString();
                        DataGridView2[11, 2].Value = dblTot.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
