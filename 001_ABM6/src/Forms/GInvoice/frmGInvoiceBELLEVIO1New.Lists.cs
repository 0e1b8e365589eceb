/*
 * Loads a saved invoice's charges, taxes and totals into fixed footer rows counted back from the
 * end of dataGridView1, and unpacks comma-joined percentage strings into grid cells. It also fills
 * a chain of combo boxes, where each selection refills the next: tax type, then invoice type, then
 * sales account, then Get_InvNo. Other handlers set GST percentages from HSN rate slabs, place
 * popup lists, look up items by barcode, open a colour keyword picker and filter keys typed into
 * the pieces box. Shared state is the footer layout of dataGridView1, ObjInvoice, Program.oGlobal
 * and blnGridChanged. Fill_CmbInvType1 and fill_comboSales1 parse cmbtaxtype.SelectedValue, so the
 * tax type combo must be bound first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1New : Form
    {
        #region FillCharges&Total

        /// <summary>
        /// Footer rows are counted from the end of the grid. Rows.Count-33 is the item total,
        /// -32..-28 charges 1–5, -27 a subtotal, -26..-22 taxes 1–5, -21 a subtotal, -20..-16
        /// charges 6–10, -15 a subtotal, -14..-10 taxes 6–10, -9 a subtotal, -8..-4 charges 11–15,
        /// -3 the total, -2 round-off and -1 the bill amount. Column 3 holds descriptions and
        /// column 55 holds amounts. With 40 rows, the item total goes to row 7. With fewer than 33
        /// rows, an index goes negative, the catch reports the error and nothing further is
        /// written.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                #region Total

                // The round-off row's column 0 check cell is cleared only for the flag "F". Any
                // other flag value ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString(); //Item Totals
                #region Charges
                // Each charge or tax row takes three values: its description in column 3, the
                // unpacked percentage fields from ReversSetChargesPerc, then its amount in column
                // 55. If a description is null, its ToString throws and the catch skips every row
                // after it.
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

                // Subtotal rows hold only an amount in column 55. They have no description and no
                // percentage fields.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows use the same three-part layout as the charge rows, at the next five
                // offsets.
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
                #endregion
                // These last three rows hold the closing figures. In order they are the grand
                // total, the round-off whose check cell was set above, and the final bill amount.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                #endregion
            }
            catch (Exception ex)
            {
                // The same text is shown to the user and written to the exception log. It holds
                // the form name, the method name, the exception message and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a packed string into five comma-separated fields: description, percentage,
        /// amount, SP and suffix. Example: "A,5,100,X,#" writes column 31 "A", column 5 "5", column
        /// 34 "100" and column 2 "X". Errors are caught here, so a bad string shows its own message
        /// and the caller still fills the next rows.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // IndexOf(',') equals the length of the field just taken. So the length str.Length
                // - field.Length - 1 keeps exactly the text after that comma. Tracing
                // "A,5,100,X,#", str becomes "5,100,X,#", then "100,X,#", then "X,#", and finally
                // "#".
                string strDesc = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strDesc.Length - 1);
                // A string with fewer than four commas makes IndexOf return -1, and Substring(0,
                // -1) throws. A null string throws at the first IndexOf.
                string strTot = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strTot.Length - 1);
                // The percentage goes through double, so a value of "5.50" is written back as
                // "5.5". Text that does not parse as a number throws a FormatException, which the
                // catch reports.
                double strPer = Convert.ToDouble(strTot);
                string strAmt = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strAmt.Length - 1);
                string strSP = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strSP.Length - 1);
                string plus;
                // The suffix is everything after the fourth comma, so any extra commas stay in it.
                // For example, "A,5,100,X,%,y" gives the suffix "%,y".
                plus = str;

                dataGridView1[31, intRow].Value = strDesc;
                dataGridView1[5, intRow].Value = strPer.ToString();
                dataGridView1[34, intRow].Value = strAmt;
                dataGridView1[2, intRow].Value = strSP;
                // "#" means there is no suffix. Any other suffix is appended to the amount in
                // column 34, replacing the plain value written just above. For example, the suffix
                // "%" turns "100" into "100%".
                if (plus == "#")
                {
                    dataGridView1[34, intRow].Value = strAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strAmt + plus;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Only sets the popup's position, size and company object, offset from the gbWork group
        /// box. It does not open the list.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis =  gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        #endregion

        #region ComboBoxSelectIndexChanged
        /// <summary>
        /// A rate list change re-runs the item selection handler, but only when an item is already
        /// chosen (SelId &gt; 0).
        /// </summary>
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (alstItem.SelId > 0)
            {
                alstItem_SelIndexChanged();
            }
        }

        /// <summary>
        /// Changing the tax type rebinds cmbInvType. This starts the chain toward the sales account
        /// list and Get_InvNo.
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

        #endregion

        #region ComboboxFill

        public void Fill_CmbTaxType1()
        {
            try
            {
                // Tax types are read with the argument 10. When rows come back, the entry whose
                // Z_Id is 10 is preselected. DisplayMember and ValueMember are set before
                // DataSource so the binding uses those columns right away.
                ABM6_Account.Defination.TaxType oTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                oTaxType.ReadAllTaxType_DataTable(ref dt, 10);
                // An empty table leaves the combo as it was. Any exception is swallowed without a
                // message, so a failure here only shows as an unfilled list.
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
                // Throws if no tax type is selected or its value is not an integer. The empty
                // catch then leaves cmbInvType unchanged.
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType oInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                oInvType.Read_InvoiceType_DataTable(intTaxType, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    // Selects the last invoice type returned by matching its display text. It does
                    // this by setting Text rather than SelectedIndex.
                    cmbInvType.Text = cmbInvType.GetItemText(cmbInvType.Items[dt.Rows.Count - 1]);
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
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                int index = 0;
                // The sales account list is filtered by the sales group, the chosen tax and
                // invoice types, the literals "0" and "G", and the GST sales return account. An
                // empty result keeps the previous list, and the selection below still runs against
                // it.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), intTaxType, intInvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // For "TaxFree", the default sales account is chosen only when it is set (> 0).
                // Otherwise the selection stays where binding left it.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                }
                else
                {
                    // For any other tax type, the GST sales account is preferred. Without one, the
                    // first entry is selected.
                    if (Program.oGlobal.GSTSalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                    }
                    else
                    {
                        cmbSales.SelectedIndex = index;
                    }
                }

            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region SelectedIndexChanged

        /// <summary>
        /// Works out GST percentages from the HSN rate slabs for the current item rate. CGST, SGST,
        /// cess and IGST are zeroed first, so a missing HSN code or no matching slab leaves them at 0.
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
                    // The sale counts as within the state when the customer's state code is empty
                    // or equals the company's. That case fills CGST, SGST and cess. Any other code
                    // fills IGST and cess, and the percentages not used stay at 0.
                    bool blnIState = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnIState = false;
                    }
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    // Slab rows are checked in the order the read returns them. An empty rate box
                    // counts as rate 0. A rate that is not numeric throws on the first row, so
                    // every percentage stays at the 0 set above.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double strStartRate = 0;
                        double strEndRate = 0;
                        double Rate = 0;
                        if(txtRate.Text != "")
                        {
                            Rate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        strStartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        strEndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());

                        // A slab matches when the rate lies inside its inclusive bounds. The first
                        // such slab wins and stops the loop. For example, rate 1000 with slabs
                        // 0–1000 and 1000–5000 uses the first slab only.
                        if (strStartRate <= Rate && strEndRate >= Rate)
                        {
                            if (blnIState == false)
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
                        else if (strEndRate == 0)
                        {
                            if (blnIState == false)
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
            catch (Exception)
            {
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The global agent id is updated even when it is 0, so clearing the agent also
                // clears the global.
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long lngAgentId = alstAgent.SelId;
                if (lngAgentId > 0)
                {
                    ABM6_Account.Account oAgent = new ABM6_Account.Account();
                    oAgent = Program.ObjAccountDL.ReadAccountNew(lngAgentId);
                    
                    // When the account has no commission, the percentage box keeps whatever it
                    // showed before.
                    if (oAgent.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = oAgent.AccDetails.Comm__AD_Comm.ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region alstShowlist

        /// <summary>
        /// The agent and haste popups share the section name "UserAccountList12". They differ only
        /// in account group and vertical offset (130 against 160).
        /// </summary>
        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 580;
            alstAgent.Y_Axis = gbWork.Location.Y + 130;
            alstAgent.W_Width = 420;
            alstAgent.H_Height = 350;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            alstAgent.strSectionName = "UserAccountList12";
        }

        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 160;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            alstHaste.strSectionName = "UserAccountList12";
        }

        #endregion

        #region TextBoxLeave

        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            // An empty barcode does nothing. If no item matches the barcode, the current item
            // selection and focus stay as they were.
            if (txtBarCode.Text == "")
            { return; }
            else
            {
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    // The first matching row sets the item list's id and name. Focus then jumps to
                    // the pieces box.
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();

                }


            }
        }

        #endregion

        #region TextBoxKeyDown

        /// <summary>
        /// Every key pressed in the colour box opens a modal picker. The picker lists the entries
        /// of keyword list 33, shown by keyword value and group number.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                ABM_6.MDI.frmList frmList_props = new ABM_6.MDI.frmList();
                frmList_props.strKeyCode = "Color";
                frmList_props.Text = "Color";
                frmList_props.intKeyNo = 33;


                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList_props.InputText = e.KeyCode.ToString();

                }
                // Letter keys A–Z (codes 65–90) start the picker filtered by that letter. Any
                // other key, including Enter, opens it with an empty filter.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    frmList_props.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList_props.InputText = "";
                }
                System.Collections.Generic.List<ABM6_Item.Keyword> mlst = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                mlst = Program.ObjKeywordDL.FillList(frmList_props.intKeyNo);
                System.Collections.Generic.List<AmisysItem> mItems = new System.Collections.Generic.List<AmisysItem>();
                for (int i = 0; i < mlst.Count; i++)
                {


                    // Each keyword becomes a picker item built from its KeyValue and its GrpNo.
                    mItems.Add(new AmisysItem(mlst[i].KeyValue__Z_KeyValue, mlst[i].GrpNo__Z_GrpNo));
                }
                frmList_props.Myitems = mItems;

                frmList_props.X_Axis = gbWork.Location.X + 115;
                // The picker is placed at a fixed X offset from gbWork. Its Y position follows the
                // colour box itself.
                frmList_props.Y_Axis = txtColor.Location.Y - 5;
                frmList_props.W_Width = 320;
                frmList_props.H_Height = 350;
                // Pressing Enter sets EnterKeyPressed on the picker. Every other key clears it.
                if (e.KeyCode == Keys.Return)
                    frmList_props.EnterKeyPressed = true;
                else
                    frmList_props.EnterKeyPressed = false;
                frmList_props.ShowDialog();
                item = frmList_props.SelItem;
                // If the picker returns no selected item, reading its Text throws and the catch
                // reports it. A chosen colour is copied into the box, and a TAB keystroke moves
                // focus on.
                txtColor.Text = item.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region TextBoxTextChanged
        /// <summary>
        /// Runs on every text change. GST_Fuction is called before alstHSNCode_SelIndexChanged, so
        /// it sees the percentage boxes as they stood before the slab lookup for the new value.
        /// </summary>
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }
        #endregion

        #region OtherEvent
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
        /// Leaving the customer list always moves focus to the barcode box.
        /// </summary>
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            txtBarCode.Focus();
        }

        #endregion

        #region GridChanged
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            // The grid is recalculated only while blnGridChanged is set. The pieces total then
            // comes from column 28 of the last row, and txtTotal from column 55 of that row, which
            // is the bill amount row in the footer layout above.
            if (blnGridChanged)
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                int intIndexRow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, intIndexRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, intIndexRow - 1].Value.ToString();
            }
        }
        #endregion

        #region Form

        private void frmGInvoiceBELLEVIO1New_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form resets the shared HideAllForm flag to "F".
            Program.oGlobal.HideAllForm = "F";
        }

        #endregion


        #region KeyPress

        private void txtMrp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes the MRP box by reference to the shared KeyPressValidation routine.
            KeyPressValidation(ref txtMrp, e);
        }

        /// <summary>
        /// Accepts digits and backspace (char 8), plus "." and "-" under rules that depend on what
        /// the text already holds. The position of "-" is not checked, so "1.5" followed by "-"
        /// gives "1.5-".
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Text that already has a "." rejects another "." but still accepts "-", even when a
            // "-" is already present.
            if (txtPcs.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                // Text with neither character accepts both "." and "-", along with digits and
                // backspace.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        #endregion

    }
}
