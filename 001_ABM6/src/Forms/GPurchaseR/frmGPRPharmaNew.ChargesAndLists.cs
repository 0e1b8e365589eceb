/*
 * Writes the saved invoice's totals, charges, taxes, round-off and bill amount into the footer
 * rows of dataGridView1. It also fills the GST percentage boxes when an HSN code is picked, and
 * drives the tax-type, invoice-type and sales-account combo boxes. FillSetChargesAndTotal locates
 * each footer row by its offset from the grid's row count. It passes each row's packed percentage
 * string to ReversSetChargesPerc, which splits it into five fields across columns 31, 5, 34 and 2.
 * The combo boxes form a chain: a tax-type change refills the invoice types, an invoice-type
 * change refills the sales accounts, and a sales change calls Get_InvNo. Each combo therefore
 * needs a selected value before the next one can be filled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ObbeNix;  

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {
        #region Methods

        /// <summary>
        /// Relies on a fixed footer layout counted back from the last row. Count-33 holds
        /// TotalAmt01, followed by five charge rows, a total, five tax rows, a total, five charges,
        /// a total, five taxes, a total and five charges. TotalAmt06 is at Count-3, the round-off
        /// at Count-2 and the bill amount at Count-1. Column 3 takes each description and column 55
        /// each amount. With fewer than 33 rows an index throws, which the catch shows and logs;
        /// writes made before the throw stay in the grid.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact value "F" clears the check box in column 0 of the round-off row;
                // any other flag value, including an empty one, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Total rows get only an amount in column 55, with no description or percentage
                // fields.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax row is written in the same order: description, then the
                // packed percentage fields, then the amount. A null property throws on its
                // ToString call, and the rows after it are not filled.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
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

                // Row Count-2 holds both the round flag set at the top, in column 0, and this
                // round-off amount in column 55.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // The message joins form name, method name, exception message and source; it is
                // both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields: a percentage type, an amount, an
        /// account type, the charge percentage and a trailing symbol. Each step cuts off the field
        /// just read plus its comma and keeps the rest. For "a,2.5,b,3,c" the row gets "a" in
        /// column 31, "2.5" in column 5, "3" in column 2 and "bc" in column 34. With fewer than
        /// four commas, IndexOf returns -1 and Substring throws. All writes come after parsing, so
        /// the row is left unchanged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strSettingValue = "";
                strSettingValue = strPerc;
                string strPercType = strSettingValue.Substring(0, strSettingValue.IndexOf(','));

                // The start is the first field's length plus one and the length is whatever
                // remains, so this keeps everything after the first comma.
                strSettingValue = strSettingValue.Substring(strSettingValue.IndexOf(',') + 1, (strSettingValue.Length - (strPercType.Length + 1)));
                string strEType = strSettingValue.Substring(0, strSettingValue.IndexOf(','));
                double dblEAmt = Convert.ToDouble(strEType);

                strSettingValue = strSettingValue.Substring(strSettingValue.IndexOf(',') + 1, (strSettingValue.Length - (strEType.Length + 1)));
                string strActType = strSettingValue.Substring(0, strSettingValue.IndexOf(','));

                strSettingValue = strSettingValue.Substring(strSettingValue.IndexOf(',') + 1, (strSettingValue.Length - (strActType.Length + 1)));
                string strChargePerc = strSettingValue.Substring(0, strSettingValue.IndexOf(','));

                strSettingValue = strSettingValue.Substring(strSettingValue.IndexOf(',') + 1, (strSettingValue.Length - (strChargePerc.Length + 1)));
                // The symbol is everything after the fourth comma, so any further commas stay part
                // of it.
                string strSymbole = strSettingValue;

                dataGridView1[31, intRow].Value = strPercType;
                dataGridView1[5, intRow].Value = dblEAmt.ToString();
                dataGridView1[34, intRow].Value = strActType;

                dataGridView1[2, intRow].Value = strChargePerc;

                // "#" means no symbol: column 34 keeps the bare account type. Any other final
                // field is appended to it.
                if (strSymbole == "#")
                {
                    dataGridView1[34, intRow].Value = strActType;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strActType + strSymbole;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region ObbeNix
        /// <summary>
        /// Places the HSN list 250 pixels right of and 150 pixels below the gbWork group box's
        /// location, sizes it 420 by 350, and points it at Program.MyCmp2.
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
        /// Does nothing when SelId is 0 or less. Rows are tried in the order
        /// ReadAll_HSNMasterTransaction returns them. The first band whose start and end enclose
        /// the rate wins and stops the loop. A row with end rate 0 that does not enclose the rate
        /// still fills the boxes, but later rows may overwrite them. For rate 800 with bands 0–500
        /// and 501–0, the first fails and the second fills the boxes as an open band. If no row
        /// applies, the boxes keep their old values.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    // IGST applies only when a state code is entered and it differs from
                    // Program.oGlobal.StateCode; an empty code counts as same-state, so CGST and
                    // SGST are used.
                    bool isIGst = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        isIGst = false;


                    DataTable dtHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSN, alstHSNCode.SelId);
                    for (int i = 0; i < dtHSN.Rows.Count; i++)
                    {
                        double startRate = 0, EndRate = 0, rate = 0;
                        // An empty rate counts as 0. The text is re-parsed for every row, and a
                        // non-numeric value throws on the first row before any box is set.
                        if (txtRate.Text != "")
                            rate = Convert.ToDouble(txtRate.Text.ToString());
                        startRate = double.Parse(dtHSN.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dtHSN.Rows[i]["HT_EndRate"].ToString());

                        if (startRate <= rate && EndRate >= rate)
                        {
                            // Only one set of boxes is written: the same-state path leaves
                            // txtIgstPer as it was, and the IGST path leaves the CGST and SGST
                            // boxes as they were.
                            if (isIGst == false)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();

                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (EndRate == 0)
                        {
                            if (isIGst == false)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only: a rate that does not read fails GST_Fuction too, which shows it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #region Events
        /// <summary>
        /// Start of the combo chain: a new tax type reloads the invoice types, which in turn
        /// reloads the sales accounts.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Last link of the chain, so any refill of cmbSales that changes its selection also asks
        /// for an invoice number.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types with argument 10 and preselects the entry whose Z_Id is 10.
        /// DisplayMember and ValueMember are set before DataSource so the combo binds to those
        /// columns at once. With no rows the combo is left as it was. Any exception is swallowed
        /// with no log or message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                ObjTax.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reads the invoice types for the selected tax id and preselects Z_ID 2. When none exist,
        /// both cmbInvType and cmbSales are emptied, so no sales account from an earlier tax type
        /// stays selectable. A null SelectedValue on cmbtaxtype throws in the parse and is only
        /// logged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInvType = new DataTable();
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ABM6_Account.Defination.InvoiceType invType =
                        new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                invType.Read_InvoiceType_DataTable(taxid, ref dtInvType);

                if (dtInvType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";

                    cmbInvType.DataSource = dtInvType;
                    cmbInvType.SelectedValue = 2;
                }
                else
                {
                    cmbInvType.DataSource = null;
                    cmbSales.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Needs both cmbtaxtype and cmbInvType to hold a selected value. When cmbInvType has none,
        /// its null SelectedValue throws here and the empty catch hides it. Accounts are read with
        /// Program.oGlobal.GrpPurchase, both ids, the GSTPurchaseReturnAcc setting, "G" and an
        /// empty string. They are shown by AM_AccName, with AM_AccId as the value.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int invtype = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dtSales = new DataTable();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), taxid, invtype, Program.oGlobal.GSTPurchaseReturnAcc.ToString(), "G", "", ref dtSales);
                if (dtSales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtSales;
                    // Index 0 is set only when rows came back; otherwise the list is cleared.
                    cmbSales.SelectedIndex = index;
                }
                else
                {
                    cmbSales.DataSource = null;
                }
            }
            catch (Exception ex)
            {

            }
        }



        #endregion
    }
}
