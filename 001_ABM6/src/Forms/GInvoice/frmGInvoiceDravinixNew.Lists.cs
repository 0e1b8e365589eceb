/*
 * Code for an invoice form. It loads a saved invoice's charges, taxes and totals into the footer
 * rows of the item grid, and unpacks comma-joined percentage strings into grid cells. It picks GST
 * percentages from the HSN rate bands, fills the linked tax-type, invoice-type and sales-account
 * combos, prefills the form from a complaint record, and sends SMS messages after a save. The
 * methods share state through dataGridView1, ObjInvoice, LogMessage and Program.oGlobal. The
 * combos must be filled in order: tax type first, then invoice type, then sales account, because
 * each one reads the SelectedValue of the one before it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using System.Web;
using System.Net.Mail;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Reference.DataLayer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ABM6_Complaint.DataLayer;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixNew : Form
    {
        /// <summary>
        /// Writes ObjInvoice's footer values into the last 33 grid rows, counting back from
        /// Rows.Count. Column 3 holds each description and column 55 each amount, and
        /// ReversSetChargesPerc fills the other cells of each charge or tax row. The layout from
        /// Count-33 down is: subtotal, five charges, subtotal, five taxes, subtotal, five charges,
        /// subtotal, five taxes, subtotal, five charges, subtotal, round off, bill amount. For
        /// example, with 40 rows TotalAmt01 lands in row 7 and BillAmt in row 39. The grid needs at
        /// least 33 rows, or the first negative index throws.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact value "F" clears the round-off checkbox in column 0 of the
                // round-off row. Any other value, including an empty string, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Row Count-33 is the first subtotal line, placed just above the first block of
                // five charge rows.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row gets its packed percentage string unpacked into columns
                // 31, 5, 34 and 2 of that same row. The description and amount around this call
                // fill columns 3 and 55.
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

                // Subtotal row between charges 1–5 and taxes 1–5. Only its amount column is
                // written.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // First tax block, taxes 1–5 in rows Count-26 to Count-22. They use the same
                // description, percentage and amount pattern as the charge rows.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Subtotal row after taxes 1–5, followed by charges 6–10 in rows Count-20 to
                // Count-16.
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

                // Subtotal row after charges 6–10, followed by taxes 6–10 in rows Count-14 to
                // Count-10.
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

                // Subtotal row after taxes 6–10, followed by charges 11–15 in rows Count-8 to
                // Count-4.
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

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

                // Final subtotal, row Count-3. The round off and bill amount fill the last two
                // rows.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception ex)
            {
                // Rows written before the failing line keep their new values, because nothing is
                // rolled back. The error is shown to the user and also written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a five-part comma string of scheme, percentage, flag, account and trailing marker
        /// into one grid row. For "S1,18,P,105,#" the trace is: column 31 = "S1", column 5 = "18",
        /// column 2 = "105", and column 34 = "P" because the marker is "#". For "S1,18,P,105,X",
        /// column 34 becomes "PX". Fewer than four commas makes IndexOf return -1, so Substring(0,
        /// -1) throws and the catch reports it. Any commas after the fourth stay inside the marker.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string TempDesc = "";
                TempDesc = strPerc;
                string IM_Charges15Scheme = TempDesc.Substring(0, TempDesc.IndexOf(','));
                // Each step keeps the text after the first comma. The length is the remaining
                // length minus the consumed part and its comma, so "S1,18,P,105,#" (13 chars)
                // becomes "18,P,105,#" (10 chars).
                TempDesc = TempDesc.Substring(TempDesc.IndexOf(',') + 1, TempDesc.Length - IM_Charges15Scheme.Length - 1);
                string strIM_Charges15Perc = TempDesc.Substring(0, TempDesc.IndexOf(','));
                double IM_Charges15Perc = Convert.ToDouble(strIM_Charges15Perc);
                TempDesc = TempDesc.Substring(TempDesc.IndexOf(',') + 1, TempDesc.Length - strIM_Charges15Perc.Length - 1);
                string IM_Charges15Flag = TempDesc.Substring(0, TempDesc.IndexOf(','));

                TempDesc = TempDesc.Substring(TempDesc.IndexOf(',') + 1, TempDesc.Length - IM_Charges15Flag.Length - 1);
                string strIM_Verticalart;
                string IM_Charges15Acc = TempDesc.Substring(0, TempDesc.IndexOf(','));
                TempDesc = TempDesc.Substring(TempDesc.IndexOf(',') + 1, TempDesc.Length - IM_Charges15Acc.Length - 1);
                // After four parts have been removed, whatever remains is kept as the marker, even
                // if it is empty.
                strIM_Verticalart = TempDesc;
                dataGridView1[31, intRow].Value = IM_Charges15Scheme;
                dataGridView1[5, intRow].Value = IM_Charges15Perc.ToString();
                dataGridView1[34, intRow].Value = IM_Charges15Flag;
                dataGridView1[2, intRow].Value = IM_Charges15Acc;
                // The marker "#" means the flag alone. Any other marker is appended to the flag in
                // column 34, replacing the value written just above.
                if (strIM_Verticalart == "#")
                {
                    dataGridView1[34, intRow].Value = IM_Charges15Flag;
                }
                else
                {
                    dataGridView1[34, intRow].Value = IM_Charges15Flag + strIM_Verticalart;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the HSN lookup popup 250 pixels right of and 150 pixels below gbWork's
        /// top-left corner, at a fixed size of 420×350. It also hands the popup the company object,
        /// Program.MyCmp2, for its queries.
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
        /// Sets the CGST, SGST and IGST percentage boxes from the selected HSN code's rate bands.
        /// All three are reset to "0" first, so no selection or no matching band leaves zeros.
        /// Bands are scanned in table order, and the first band whose start and end rates contain
        /// the sale rate wins. A band whose end rate is 0 also writes its rates when it does not
        /// contain the sale rate, but the scan continues, so a later matching band or a later
        /// zero-end band overwrites it.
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
                    // The sale counts as intra-state when the customer state code is empty or
                    // equals the company's own state code. Only inter-state sales use the IGST
                    // columns unconditionally.
                    bool InterState = true;

                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        InterState = false;
                    }
                    System.Data.DataTable dtblhs = new System.Data.DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtblhs, alstHSNCode.SelId);

                    for (int i = 0; i < dtblhs.Rows.Count; i++)
                    {
                        double stRate = 0, endRate = 0, saleRate = 0;

                        // An empty rate box leaves saleRate at 0, so only a band starting at 0 or
                        // below can match. Non-numeric text throws, and the empty catch then
                        // leaves the zeros or whatever was already set.
                        if (txtRate.Text != "")
                        {
                            saleRate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        stRate = Double.Parse((dtblhs.Rows[i]["HT_StartRate"].ToString()));
                        endRate = Double.Parse((dtblhs.Rows[i]["HT_EndRate"].ToString()));

                        // Both ends are inclusive. With bands 0–1000 and 1000–5000, a rate of
                        // exactly 1000 matches the first band because it comes first in the table.
                        if (stRate <= saleRate && endRate >= saleRate)
                        {
                            if (InterState == false)
                            {
                                // Within intra-state sales, chkESZ switches from the CGST plus
                                // SGST pair to the single IGST column.
                                if (chkESZ.Checked == false)
                                {
                                    txtcgstper.Text = dtblhs.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtblhs.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtblhs.Rows[i]["HT_IGST"].ToString();
                                }
                            }
                            else
                            {
                                // For inter-state sales, chkIsIGST switches from HT_IGST to
                                // HT_IGSTExport.
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = dtblhs.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtblhs.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                            break;
                        }
                        else
                        {
                            // Traced with a rate of 1500 and bands (0,1000) then (1001,0): the
                            // first band neither matches nor has end 0. The second band fails the
                            // range test because 0 >= 1500 is false, but its end is 0, so its
                            // rates are written.
                            if (endRate == 0)
                            {
                                if (InterState == false)
                                {
                                    if (chkESZ.Checked == false)
                                    {
                                        txtcgstper.Text = dtblhs.Rows[i]["HT_CGST"].ToString();
                                        txtsgstper.Text = dtblhs.Rows[i]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        txtIgstPer.Text = dtblhs.Rows[i]["HT_IGST"].ToString();
                                    }
                                }
                                else
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        txtIgstPer.Text = dtblhs.Rows[i]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        txtIgstPer.Text = dtblhs.Rows[i]["HT_IGSTExport"].ToString();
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

        /// <summary>
        /// Changing the tax type reloads the invoice types, which can in turn trigger this chain's
        /// next handler.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Changing the invoice type reloads the sales accounts for the tax and invoice type now
        /// selected.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Choosing a sales account calls Get_InvNo, which closes the tax type → invoice type →
        /// sales account chain.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types by calling the reader with 10 and preselects the row whose Z_Id is 10.
        /// An empty result leaves the combo as it was, and any exception is silently ignored.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objDL = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                System.Data.DataTable dtblpelicy = new System.Data.DataTable();
                objDL.ReadAllTaxType_DataTable(ref dtblpelicy, 10);
                if (dtblpelicy.Rows.Count > 0)
                {

                    // DisplayMember and ValueMember are set before DataSource so that, during the
                    // binding's own selection events, SelectedValue already returns Z_Id rather
                    // than a DataRowView. Otherwise int.Parse in the cascading handlers would
                    // fail.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtblpelicy;
                    cmbtaxtype.SelectedValue = (int)10;

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads the invoice types for the selected tax type and preselects Z_ID 2. If no tax type
        /// is selected, SelectedValue is null, the call throws, and the empty catch leaves the
        /// combo unchanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                System.Data.DataTable dtblpelicy = new System.Data.DataTable();
                int itaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objDL = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objDL.Read_InvoiceType_DataTable(itaxId, ref dtblpelicy);
                if (dtblpelicy.Rows.Count > 0)
                {

                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtblpelicy;
                    cmbInvType.SelectedValue = (int)2;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads sales accounts for the sales group, the selected tax and invoice types, and the
        /// GST sales-return account, plus the fixed arguments "0" and "G". Failures are swallowed.
        /// Both combos upstream must already hold a selection, because either null SelectedValue
        /// throws.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int iTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int iInvtypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                System.Data.DataTable dtsales = new System.Data.DataTable();

                int num = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), iTypeId, iInvtypeId, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtsales);
                // An empty result keeps the previous account list, and the selection below is then
                // applied to that list.
                if (dtsales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtsales;

                }
                // A configured GST sales account above 0 is preselected. Otherwise the first entry
                // (index 0) is chosen, which throws on an empty combo; the exception is swallowed.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = (int)Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = num;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Prefills the invoice from one complaint. It looks up the complaint by Id with status
        /// "2.Quote Approval", uses only the first returned row, then adds the default item at the
        /// quoted amount. DirectFlag and strChallanId are set before the read, so they stay set
        /// even if the read returns nothing. With no rows, Rows[0] throws and the error is shown
        /// and logged.
        /// </summary>
        public void Fill_DirectData_FromComplaint(long Id)
        {
            try
            {
                DirectFlag = "T";
                System.Data.DataTable Dt = new System.Data.DataTable();

                InvoiceFilter ObjFilter = new InvoiceFilter();
                ObjFilter.EditId = Id;
                ObjFilter.Status = "2.Quote Approval";
                strChallanId = Id.ToString();


                ObjCompDL.ReadAllComplain(ref Dt, ObjFilter);

                dtpChallanDate.Value =DateTime.Parse( Dt.Rows[0]["cm_date"].ToString());
                txtChallanNo.Text = Dt.Rows[0]["cm_complainno"].ToString();
                alstModelNo.SelId = int.Parse(Dt.Rows[0]["cm_itemid"].ToString());
                alstModelNo.SelText= Dt.Rows[0]["ModelNo"].ToString();
                txtModelDesc.Text = Dt.Rows[0]["cm_ModelDesc"].ToString();
                txtProSerialNo.Text = Dt.Rows[0]["cm_productseriolno"].ToString();
                // The complaint's branch id is used as the value of the sales-account combo. If
                // that id is not in the loaded account list, the selection does not match a row.
                cmbSales.SelectedValue = (int)int.Parse(Dt.Rows[0]["cm_branchid"].ToString());
                alstcustomerNew.SelText = Dt.Rows[0]["CustName"].ToString();
                alstcustomerNew.SelId = int.Parse(Dt.Rows[0]["cm_custid"].ToString());
                // The address box gets three lines in this order: address, mobile number, email.
                txtCustAddress.Text = Dt.Rows[0]["cm_custadress"].ToString() + Environment.NewLine +
                    Dt.Rows[0]["cm_mobno"].ToString() + Environment.NewLine +
                    Dt.Rows[0]["cm_email"].ToString();
                
                long lChargeId = 0;
                string lChargeName = "";
                // Returns the default purchase item's name and writes its group id and group name
                // into the two ref locals. Those locals then fill the item lookup's group fields.
                alstItem.SelText = Program.ObjItemDL.Get_GroupName_ItemName(Program.oGlobal.DefaultPurchaseItem, ref lChargeId, ref lChargeName);
                alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                // The long group id is narrowed through text, so a value outside the int range
                // throws OverflowException and stops the prefill before the rate is set.
                alstItem.SelGroupId = int.Parse(lChargeId.ToString());
                alstItem.SelGroup = lChargeName;
                // Setting the rate text raises TextChanged, which re-runs the HSN percentage
                // lookup and GST_Fuction. SetAddItemNew is called only after every field above has
                // been filled.
                txtRate.Text= Dt.Rows[0]["sm_amount"].ToString();
                SetAddItemNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Every edit to the rate re-selects the HSN band first and then calls GST_Fuction, so the
        /// percentages are current before GST_Fuction runs.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// Entering a lookup records its code ("HC", "I" or "C") in the shared
        /// Program.FormTypeFlag. The value stays until another control's Enter handler overwrites
        /// it.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        /// <summary>
        /// Shows the SMS dialog modally, then sends each chosen customer message with type "C" and
        /// each chosen agent message with type "A", tagged with the saved Id. Messages are taken
        /// from SMSDescription and SMSAgentDescriptionAgent by the same index as Item and ItemA. If
        /// a description array is shorter than its item array, the send loop throws an index error
        /// that the catch reports. "OK" appears only if every send returns false, including when
        /// nothing was selected.
        /// </summary>
        private void SMS_AfterSave(long Id)
        {
            try
            {
                string[] files, files2;

                string[] SMSDescription;
                string[] SMSAgentDescriptionAgent;
                ABM_6.Forms.Invoice.frmsms f = new ABM_6.Forms.Invoice.frmsms();
                bool IsInternet = false;
                f.ShowDialog();
                files = f.Item;
                SMSDescription = f.SMSDescription;
                files2 = f.ItemA;
                SMSAgentDescriptionAgent = f.SMSAgentDescriptionAgent;

                if (files != null && files.Length > 0)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        IsInternet = sendSMS(SMSDescription[i], "C", Id.ToString());

                        // The first send that returns true ends the method at once. Any remaining
                        // customer and agent messages are skipped, and "OK" is not shown.
                        if (IsInternet == true)
                        {
                            return;
                        }
                    }
                }

                if (files2 != null && files2.Length > 0)
                {
                    for (int i = 0; i < files2.Length; i++)
                    {
                        IsInternet = sendSMS(SMSAgentDescriptionAgent[i], "A", Id.ToString());
                        if (IsInternet == true)
                        {
                            return;
                        }
                    }
                }
                MessageBox.Show("OK");

            }

            catch (Exception ex)
            {
                // Errors are reported the same way as in the other methods here: shown in a
                // message box and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
