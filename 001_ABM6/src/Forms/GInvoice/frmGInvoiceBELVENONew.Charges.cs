/*
 * Loads a saved invoice's charge, tax and total figures into a fixed block of summary rows at the
 * bottom of dataGridView1, and handles the same form's combo boxes, grid data errors,
 * invoice-number text, TCS switch and popup account lists. FillSetChargesAndTotal finds those rows
 * by offset from Rows.Count and passes each encoded percentage string to ReversSetChargesPerc,
 * which splits it into the row's other columns. The tax type, invoice type and sales account
 * combos form a cascade: a tax type change refills invoice types, and an invoice type change
 * refills sales accounts, each parsing the current SelectedValue as an integer. The loading and
 * filling methods catch exceptions: the invoice ones show and log them through
 * Program.oGlobal.objLog, while the combo fillers discard them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Reference.Defination;
using ABM6_Item.Defination;
using ObbeNix;
using System.Collections.Generic;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENONew : System.Windows.Forms.Form
    {
        #region Code For List Box


        /// <summary>
        /// Writes the invoice's summary values into the last 33 grid rows, counted back from
        /// Rows.Count. Charge and tax rows get a description in column 3, percentage details from
        /// ReversSetChargesPerc and an amount in column 55; subtotal rows get only column 55. From
        /// the top, the order is TotalAmt01, Charges01-05, TotalAmt02, Tax01-05, TotalAmt03,
        /// Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15, TotalAmt06, RoundOff and
        /// BillAmt. The grid must already hold at least 33 rows, or a negative index throws into
        /// the catch below.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Any flag other than "F" ticks the checkbox in column 0 of the round-off row
                // (Count-2).
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = true;
                }

                // With a 40-row grid this writes row 7, and the summary block runs from row 7 to
                // row 39.
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own parse errors, so a malformed percentage
                // string is reported for that row and the rows after it are still filled.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                //TCS Code 
                string ConvertPercentage = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                ConvertPercentage = ConvertPercentage.Replace("=", "%");
                ConvertPercentage = ConvertPercentage.Replace("-", "+");
                ConvertPercentage = ConvertPercentage.Replace("Charges_11", "TCS");
                // A positive TCS amount switches cmbtcs to "Yes"; zero or a negative amount leaves
                // the combo as it was, so this never switches it back.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    // If this text change raises cmbtcs_SelectedIndexChanged, set_tcsper writes
                    // TcsPer into column 34 of row Count-8. The ReversSetChargesPerc call below
                    // then overwrites that cell with the value from the saved string.
                    cmbtcs.Text = "Yes";
                }
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ConvertPercentage);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                this.dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // The message holds the form name, the current method name from reflection, the
                // exception text and its source; it is shown to the user and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into row intRow: the
        /// first to column 31, the second parsed as a double to column 5, the fourth to column 2,
        /// and the third to column 34, with the fifth appended unless it is "#". Example:
        /// "a,5,b,c,#" gives column 34 = "b", while "a,5,b,c,d" gives "bd". Everything after the
        /// fourth comma, extra commas included, becomes the fifth field.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;

                // IndexOf returns -1 when no comma is left, and Substring(0, -1) then throws. A
                // string with fewer than four commas goes to the catch, and the row is not touched
                // because every cell write comes after the parsing.
                string c1 = strTemp.Substring(0, strTemp.IndexOf(","));
                // The length argument equals the number of characters after the first comma, so
                // this keeps the rest of the string; "a,5,b,c,#" becomes "5,b,c,#".
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - c1.Length - 1);

                string c3 = strTemp.Substring(0, strTemp.IndexOf(","));
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - c3.Length - 1);

                double c4 = Convert.ToDouble(c3);

                string c5 = strTemp.Substring(0, strTemp.IndexOf(","));
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - c5.Length - 1);


                string c6 = strTemp.Substring(0, strTemp.IndexOf(","));
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - c6.Length - 1);
                string c7 = strTemp;
                this.dataGridView1[31, intRow].Value = c1;
                this.dataGridView1[5, intRow].Value = c4.ToString();
                // The if/else below sets column 34 again, and its value is the one that stays.
                this.dataGridView1[34, intRow].Value = c5;
                this.dataGridView1[2, intRow].Value = c6;
                if (c7 == "#")
                    this.dataGridView1[34, intRow].Value = c5;
                else
                    this.dataGridView1[34, intRow].Value = c5 + c7;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// A tax type change reloads the invoice types. When binding changes cmbInvType's
        /// selection, its handler then reloads the sales accounts.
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
        /// Loads tax types with the argument 10 and selects the entry whose Z_Id is 10, which
        /// starts the invoice-type and sales-account cascade. An empty result leaves the combo as
        /// it was, and any exception is discarded.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjInvoiceType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                System.Data.DataTable dtblInvoicetype = new System.Data.DataTable();
                ObjInvoiceType.ReadAllTaxType_DataTable(ref dtblInvoicetype, 10);
                if (dtblInvoicetype.Rows.Count > 0)
                {
                    // The display and value members are set before DataSource. This way, selection
                    // events raised during binding already see the Z_Id value, which the int.Parse
                    // calls in the cascade need.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtblInvoicetype;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Parses the selected tax type's id, loads the invoice types for it and selects Z_ID 2. A
        /// null or non-integer SelectedValue throws inside the try and is discarded, leaving
        /// cmbInvType unchanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                System.Data.DataTable dtblInvType = new System.Data.DataTable();
                int SelTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvtype = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvtype.Read_InvoiceType_DataTable(SelTaxType, ref dtblInvType);
                if (dtblInvType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtblInvType;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Fills cmbSales with sales-group accounts filtered by the selected tax type and invoice
        /// type, also passing the GST sales return account id. It then selects the configured GST
        /// sales account if that id is positive, or the first entry otherwise.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int SelTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int SelInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dtblledger = new DataTable();
                int defindex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), SelTaxType, SelInvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtblledger);
                if (dtblledger.Rows.Count > 0)
                {
                    this.cmbSales.DisplayMember = "AM_AccName";
                    this.cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dtblledger;
                }
                // This selection runs even when the query returned no rows. If cmbSales has no
                // items, SelectedIndex = 0 throws, and the catch discards the exception.
                if (Program.oGlobal.GSTSalesAcc > 0)
                    this.cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                else
                    this.cmbSales.SelectedIndex = defindex;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops the grid from raising three data errors, matched by their exact message text, but
        /// only when the cell's current value is null. Any other error, or one of these on a
        /// non-null cell, is left with ThrowException unchanged. Because the match is on exact
        /// wording, a message with different text or in another language is not caught.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object chkvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (chkvalue == null) e.ThrowException = false;

            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object chkvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (chkvalue == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object chkvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (chkvalue == null) e.ThrowException = false;
            }

        }
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }
        /// <summary>
        /// Builds txtStrInvNo from the INI template by replacing PFX, INVOICENO and INVNO with the
        /// prefix, invoice number and txtInvNo texts, and SFX with the suffix. Example: prefix
        /// "AB", number "12" and an empty suffix give "AB-12-SFX", and removing "-SFX" leaves
        /// "AB-12".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                // The replacements run one after another on the growing string, so a prefix that
                // contains INVOICENO, INVNO or SFX is itself changed by the later steps.
                strInvFormat = strInvFormat.Replace("PFX", this.txtPrefix.Text.ToString());
                strInvFormat = strInvFormat.Replace("INVOICENO", this.txtInvoiceNo.Text.ToString());
                strInvFormat = strInvFormat.Replace("INVNO", this.txtInvNo.Text.ToString());
                // With an empty suffix only the exact text "-SFX" is removed; a template that uses
                // SFX without a leading hyphen keeps the literal SFX.
                if (this.txtSuffix.Text.Length > 0)
                    strInvFormat = strInvFormat.Replace("SFX", this.txtSuffix.Text.ToString());
                else
                    strInvFormat = strInvFormat.Replace("-SFX", "");
                this.txtStrInvNo.Text = strInvFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// Sets column 34 of row Count-8, the Charges11 (TCS) row filled by FillSetChargesAndTotal,
        /// to TcsPer when cmbtcs reads "Yes" and to "0" for any other text. A hidden row is left
        /// unchanged.
        /// </summary>
        public void set_tcsper()
        {
            // This check only excludes an empty grid. The Count-8 index still needs at least eight
            // rows, and because there is no try block here, fewer rows throw to the caller.
            if (this.dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 8].Visible)
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 8].Value = TcsPer;
                }
                else
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 8].Visible)
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 8].Value = "0";
                }
            }

        }
        /// <summary>
        /// Places the transport popup 580 right and 130 down from gbWork at 420x350, and gives it
        /// the company, the transport account group and the settings section it reads.
        /// </summary>
        private void alstTransport_ShowList()
        {

            alstTransport.X_Axis = this.gbWork.Location.X + 580;
            alstTransport.Y_Axis = this.gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            this.alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// Saves the picked id in the shared Program.oGlobal.SelectedSupplierId and shows the
        /// picked text in txtTransport.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
            this.txtTransport.Text = alstTransport.SelText;
        }

        /// <summary>
        /// Places alstcust2 650 right and 20 down from gbWork at 300x350, and fetches the GrpHaste
        /// group's account list again each time it is shown.
        /// </summary>
        private void alstcust2_ShowList()
        {
            this.alstcust2.X_Axis = this.gbWork.Location.X + 650;
            this.alstcust2.Y_Axis = this.gbWork.Location.Y + 20;
            this.alstcust2.W_Width = 300;
            this.alstcust2.H_Height = 350;
            this.alstcust2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
        }
        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not components exists, so the form's own resources are
            // released in both cases.
            base.Dispose(disposing);
        }
        #endregion
    }
}
