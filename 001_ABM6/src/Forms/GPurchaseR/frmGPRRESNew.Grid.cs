/*
 * Event handlers and helpers for an invoice-entry form. They copy a chosen item row of
 * dataGridView1 back into the edit controls, build the invoice number and its display string,
 * filter keystrokes, work out a two-stage discount down to a net rate, open a pick list for the
 * transport box, recompute per-row GST columns, and drive the allocation grid DataGridView2.
 * Form-level state links them: IntRow and Flag are set when a row is loaded into the controls,
 * lstInvoiceTran collects size records, and blnGridChanged switches DataGridView2 recalculation
 * off while cells are written in code. Both grids are read by fixed column and row indexes, so the
 * column layout built elsewhere on the form must match the indexes used here. The larger handlers
 * catch any exception and show it in a message box; all of them except Get_InvNo also write it to
 * the exception log.
 */
#region NameSpaces

using ABM_6.MDI;
using ObbeNix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

#endregion NameSpaces

namespace ABM_6.Forms.GPurchaseR
{
    #region Invoice

    public partial class frmGPRRESNew : Form
    {
        //******************************************************
        //METHODS

        #region LocalFunctions

        #region Controls

        public void Fill_Controls_From_GridView()
        {
            {
                try
                {
                    // The new row object is replaced at once by CurrentRow; when no row is
                    // current, row is null, row.Index throws, and the catch reports it.
                    DataGridViewRow row = new DataGridViewRow();
                    row = dataGridView1.CurrentRow;
                    // Column 10 holds the row type. Only rows marked "I" are loaded, so any other
                    // type or an empty cell leaves every control untouched and Flag unchanged.
                    if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            // IntRow records the grid index of the row now shown in the controls.
                            IntRow = row.Index;
                            cmbGroup.Text = dataGridView1[3, row.Index].Value.ToString();
                            alstItem.SelGroup = cmbGroup.Text.ToString();

                            // int.Parse throws on an empty or non-numeric item id in column 4,
                            // which abandons the rest of the load and goes to the catch, with the
                            // group already changed.
                            int itemid = int.Parse((dataGridView1[4, row.Index].Value.ToString()));
                            string itemname = dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText = itemname.ToString();
                            alstItem.SelId = itemid;
                            txtBarCode.Text = dataGridView1[2, row.Index].Value.ToString();
                            txtDesign.Text = dataGridView1[6, row.Index].Value.ToString();
                            // Colour name and colour id come from columns 22 and 24. The pieces
                            // branch below reads the same cells again for its size record.
                            txtColor.Text = (dataGridView1[22, row.Index].Value).ToString();
                            txtColorId.Text = (dataGridView1[24, row.Index].Value).ToString();
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                            // Column 29 is copied only when it has text, so an empty cell leaves
                            // txtmtrs holding whatever it showed before.
                            if (dataGridView1[29, row.Index].Value != null && dataGridView1[29, row.Index].Value.ToString() != "")
                            {
                                txtmtrs.Text = dataGridView1[29, row.Index].Value.ToString();
                            }
                            // Column 31 holds the unit code: "M" maps to MTRS, "K" to KG, and
                            // anything else, an empty string included, to PCS. Only MTRS and KG
                            // enable txtmtrs. A null cell throws on ToString.
                            if (dataGridView1[31, row.Index].Value.ToString() == "M")
                            {
                                cmbPCSMtrs.Text = "MTRS";
                                txtmtrs.Enabled = true;
                                // For metre and kilogram rows the quantity comes straight from
                                // column 28.
                                txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                            }
                            else if (dataGridView1[31, row.Index].Value.ToString() == "K")
                            {
                                cmbPCSMtrs.Text = "KG";
                                txtmtrs.Enabled = true;
                                txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "PCS";
                                txtmtrs.Enabled = false;
                                // For piece rows a size record is filled from columns 7 to 21,
                                // skipping column 10, which is the row type. Each column maps to
                                // one size property, and the record also takes the colour cells
                                // before it is added to lstInvoiceTran.
                                IxveRix.Defination.OrderTransaction objDef = new IxveRix.Defination.OrderTransaction();

                                // Each size cell is parsed only when it has text, and txtPcs shows
                                // it when it is positive. A later positive size overwrites an
                                // earlier one, so S = 3 and L = 5 leave 5 in txtPcs until column
                                // 28 replaces it below.
                                if (dataGridView1[7, row.Index].Value != null && dataGridView1[7, row.Index].Value.ToString() != "")
                                {
                                    objDef.XS__IT_XS = Convert.ToDouble((dataGridView1[7, row.Index].Value.ToString()));
                                    if (objDef.XS__IT_XS > 0)
                                    {
                                        txtPcs.Text = objDef.XS__IT_XS.ToString();
                                    }
                                }

                                if (dataGridView1[8, row.Index].Value != null && dataGridView1[8, row.Index].Value.ToString() != "")
                                {
                                    objDef.S__IT_S = Convert.ToDouble((dataGridView1[8, row.Index].Value.ToString()));
                                    if (objDef.S__IT_S > 0)
                                    {
                                        txtPcs.Text = objDef.S__IT_S.ToString();
                                    }
                                }

                                if (dataGridView1[9, row.Index].Value != null && dataGridView1[9, row.Index].Value.ToString() != "")
                                {
                                    objDef.M__IT_M = Convert.ToDouble((dataGridView1[9, row.Index].Value.ToString()));
                                    if (objDef.M__IT_M > 0)
                                    {
                                        txtPcs.Text = objDef.M__IT_M.ToString();
                                    }
                                }

                                if (dataGridView1[11, row.Index].Value != null && dataGridView1[11, row.Index].Value.ToString() != "")
                                {
                                    objDef.L__IT_L = Convert.ToDouble((dataGridView1[11, row.Index].Value.ToString()));
                                    if (objDef.L__IT_L > 0)
                                    {
                                        txtPcs.Text = objDef.L__IT_L.ToString();
                                    }
                                }

                                if (dataGridView1[12, row.Index].Value != null && dataGridView1[12, row.Index].Value.ToString() != "")
                                {
                                    objDef.XL__IT_XL = Convert.ToDouble((dataGridView1[12, row.Index].Value.ToString()));
                                    if (objDef.XL__IT_XL > 0)
                                    {
                                        txtPcs.Text = objDef.XL__IT_XL.ToString();
                                    }
                                }

                                if (dataGridView1[13, row.Index].Value != null && dataGridView1[13, row.Index].Value.ToString() != "")
                                {
                                    objDef.TwoXL__IT_2XL = Convert.ToDouble((dataGridView1[13, row.Index].Value.ToString()));
                                    if (objDef.TwoXL__IT_2XL > 0)
                                    {
                                        txtPcs.Text = objDef.TwoXL__IT_2XL.ToString();
                                    }
                                }

                                if (dataGridView1[14, row.Index].Value != null && dataGridView1[14, row.Index].Value.ToString() != "")
                                {
                                    objDef.ThreeXL__IT_3XL = Convert.ToDouble((dataGridView1[14, row.Index].Value.ToString()));
                                    if (objDef.ThreeXL__IT_3XL > 0)
                                    {
                                        txtPcs.Text = objDef.ThreeXL__IT_3XL.ToString();
                                    }
                                }

                                if (dataGridView1[15, row.Index].Value != null && dataGridView1[15, row.Index].Value.ToString() != "")
                                {
                                    objDef.FourXL__IT_4XL = Convert.ToDouble((dataGridView1[15, row.Index].Value.ToString()));
                                    if (objDef.FourXL__IT_4XL > 0)
                                    {
                                        txtPcs.Text = objDef.FourXL__IT_4XL.ToString();
                                    }
                                }

                                if (dataGridView1[16, row.Index].Value != null && dataGridView1[16, row.Index].Value.ToString() != "")
                                {
                                    objDef.FiveXL__IT_5XL = Convert.ToDouble((dataGridView1[16, row.Index].Value.ToString()));
                                    if (objDef.FiveXL__IT_5XL > 0)
                                    {
                                        txtPcs.Text = objDef.FiveXL__IT_5XL.ToString();
                                    }
                                }

                                if (dataGridView1[17, row.Index].Value != null && dataGridView1[17, row.Index].Value.ToString() != "")
                                {
                                    objDef.SixXL__IT_6XL = Convert.ToDouble((dataGridView1[17, row.Index].Value.ToString()));
                                    if (objDef.SixXL__IT_6XL > 0)
                                    {
                                        txtPcs.Text = objDef.SixXL__IT_6XL.ToString();
                                    }
                                }

                                if (dataGridView1[18, row.Index].Value != null && dataGridView1[18, row.Index].Value.ToString() != "")
                                {
                                    objDef.SevenXL__IT_7XL = Convert.ToDouble((dataGridView1[18, row.Index].Value.ToString()));
                                    if (objDef.SevenXL__IT_7XL > 0)
                                    {
                                        txtPcs.Text = objDef.SevenXL__IT_7XL.ToString();
                                    }
                                }

                                if (dataGridView1[19, row.Index].Value != null && dataGridView1[19, row.Index].Value.ToString() != "")
                                {
                                    objDef.EightXL__IT_8XL = Convert.ToDouble((dataGridView1[19, row.Index].Value.ToString()));
                                    if (objDef.EightXL__IT_8XL > 0)
                                    {
                                        txtPcs.Text = objDef.EightXL__IT_8XL.ToString();
                                    }
                                }

                                if (dataGridView1[20, row.Index].Value != null && dataGridView1[20, row.Index].Value.ToString() != "")
                                {
                                    objDef.NineXL__IT_9XL = Convert.ToDouble((dataGridView1[20, row.Index].Value.ToString()));
                                    if (objDef.NineXL__IT_9XL > 0)
                                    {
                                        txtPcs.Text = objDef.NineXL__IT_9XL.ToString();
                                    }
                                }

                                if (dataGridView1[21, row.Index].Value != null && dataGridView1[21, row.Index].Value.ToString() != "")
                                {
                                    objDef.TenXL__IT_10XL = Convert.ToDouble((dataGridView1[21, row.Index].Value.ToString()));
                                    if (objDef.TenXL__IT_10XL > 0)
                                    {
                                        txtPcs.Text = objDef.TenXL__IT_10XL.ToString();
                                    }
                                }

                                if (dataGridView1[22, row.Index].Value != null && dataGridView1[22, row.Index].Value.ToString() != "")
                                {
                                    objDef.Color__IT_Color = dataGridView1[22, row.Index].Value.ToString();
                                }

                                if (dataGridView1[24, row.Index].Value != null && dataGridView1[24, row.Index].Value.ToString() != "")
                                {
                                    objDef.ColorIds__IT_ColorIds = dataGridView1[24, row.Index].Value.ToString();
                                }
                                // The record is appended on every load of a piece row, so loading
                                // the same row twice adds two records to lstInvoiceTran.
                                lstInvoiceTran.Add(objDef);

                                // This final assignment overrides every size value written to
                                // txtPcs above. A null column 28 throws here, after the record has
                                // already been added.
                                txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                            }
                            // The HSN id is parsed as a long only when column 43 has text, and
                            // column 44 supplies its display text.
                            if (dataGridView1[43, row.Index].Value != null && dataGridView1[43, row.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelId = long.Parse(dataGridView1[43, row.Index].Value.ToString());
                                alstHSNCode.SelText = dataGridView1[44, row.Index].Value.ToString();
                            }

                            // MRP, item discount, cash discount and the CGST, SGST and IGST
                            // percentages are copied only when their cells hold text. Empty cells
                            // keep each control's previous value rather than clearing it.
                            if (dataGridView1[36, row.Index].Value != null && dataGridView1[36, row.Index].Value.ToString() != "")
                            {
                                txtMRP.Text = dataGridView1[36, row.Index].Value.ToString();
                            }

                            if (dataGridView1[37, row.Index].Value != null && dataGridView1[37, row.Index].Value.ToString() != "")
                            {
                                txtItemDecPer.Text = dataGridView1[37, row.Index].Value.ToString();
                            }

                            if (dataGridView1[40, row.Index].Value != null && dataGridView1[40, row.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, row.Index].Value.ToString();
                            }

                            if (dataGridView1[46, row.Index].Value != null && dataGridView1[46, row.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, row.Index].Value.ToString();
                            }

                            if (dataGridView1[48, row.Index].Value != null && dataGridView1[48, row.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, row.Index].Value.ToString();
                            }
                            if (dataGridView1[50, row.Index].Value != null && dataGridView1[50, row.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, row.Index].Value.ToString();
                            }
                            // Flag is set to "E" only after every control has been filled, so a
                            // failure part-way through leaves Flag as it was.
                            Flag = "E";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The log line names the form and the running method, so each logged error can
                    // be traced to its handler.
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        }

        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound to DataRowView items with an AM_Prefix column. With
                // nothing selected the cast gives null, .Row throws, and the catch below shows the
                // message without logging it.
                System.Data.DataRowView SalesItem = (System.Data.DataRowView)cmbSales.SelectedItem;
                DataRow drItem = SalesItem.Row;
                string strprefix = drItem["AM_Prefix"].ToString();
                txtPrefix.Text = strprefix;
                txtPrefix.Text = strprefix;

                string strinvpfx = txtPrefix.Text;

                // cmbtaxtype.SelectedValue must parse as a long tax id. Month and day stay 0
                // unless blnDateWiseNumber is set, in which case they come from dtpDate.
                long TaxId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int dayno = 0;
                int monthno = 0;
                if (this.blnDateWiseNumber == true)
                {
                    monthno = dtpDate.Value.Month;

                    dayno = dtpDate.Value.Day;
                }
                // The data layer is asked for the next number for this prefix, tax type and, when
                // date-wise numbering is on, date. The plain number goes to txtInvNo.
                int InvNo = ObjPurchaseDL.GetInvNoTypeWise(strinvpfx, "", TaxId, monthno, dayno);
                txtInvNo.Text = InvNo.ToString();

                // This format key is the same INI section name that Set_strInvoiceNo reads its
                // display template from.
                string invoiceformat = "PurchaseGInvoiceNew";
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo, invoiceformat,dtpDate.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion Controls

        #region TextBox

        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Metre keystrokes go through the shared KeyPressValidation filter, which receives the
            // box by reference.
            KeyPressValidation(ref txtmtrs, e);
        }

        #endregion TextBox

        #region AlterMethods

        #region AmiAlterMethodExceptions

        /// <summary>
        /// Errors are matched by their exact message text, so only these three grid messages are
        /// considered. Even those are suppressed only when the cell's stored value is null; every
        /// other error leaves e unchanged.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object previousValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (previousValue == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object previousValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (previousValue == null)
                {
                    e.ThrowException = false;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object previousValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (previousValue == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion AmiAlterMethodExceptions

        #region AmiAlterTextChangeDependentEvent

        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {
            txtAgentComPer.Text = txtAgentComPer.Text.ToString();
        }

        #endregion AmiAlterTextChangeDependentEvent

        #endregion AlterMethods

        #region CommonControlEvents

        #region AmiComboBoxEvents

        /// <summary>
        /// Entering each picker stores a code in the static Program.FormTypeFlag: "HC" for the HSN
        /// box, "B" for the main agent box and "M" for the salesman box.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstMainAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alseMainSalesMan_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "M";
        }

        #endregion AmiComboBoxEvents

        #region AmiCheckedChange

        private void chkWithoutSize_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the without-size option rebuilds the grid columns through AddColumns.
            AddColumns();
        }

        #endregion AmiCheckedChange

        #region AmiTextChanged

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            // Any change to the prefix rebuilds the displayed invoice string.
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds txtStrInvNo from a template in the company INI file, which defaults to
        /// "PFX-INVOICENO-SFX". The tokens are replaced by the prefix, the invoice number, the
        /// plain number and the suffix. For example, prefix "A", invoice number "12" and an empty
        /// suffix give "A-12".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strviewType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strviewType = strviewType.Replace("PFX", txtPrefix.Text.ToString());
                strviewType = strviewType.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strviewType = strviewType.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    strviewType = strviewType.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With no suffix, the dash before SFX is removed along with the token. A
                    // template that puts some other separator before SFX keeps the literal text
                    // SFX.
                    strviewType = strviewType.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strviewType;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion AmiTextChanged

        #region AmiTextBoxEvents

        /// <summary>
        /// Limits the item discount box to digits and backspace (char 8) plus three markers: '.'
        /// for decimals, '=' for a fixed amount and '%' for a percentage, as txtDiscAmt_TextChanged
        /// reads them. The branches test the whole current text, checking '.' first.
        /// </summary>
        private void txtItemDecPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once the text holds '.', another '.' is refused but '=' and '%' are still allowed.
            // Because this test comes first, text such as "5.=" still accepts a further '='.
            if (txtItemDecPer.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtItemDecPer.Text.Contains('='))
            {
                // Once '=' or '%' is present (and no '.'), only digits, backspace and '.' pass, so
                // a second marker of either kind is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtItemDecPer.Text.Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                // With no marker yet, digits, backspace and any one of the three markers are
                // accepted.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtMRP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // MRP keystrokes use the same KeyPressValidation filter as the metres box.
            KeyPressValidation(ref txtMRP, e);
        }

        #endregion AmiTextBoxEvents

        #region AmiTextChangeEvents

        /// <summary>
        /// Recomputes a two-stage discount from MRP. The item discount is a percentage of MRP, or a
        /// fixed amount when written with '='; MRP minus it goes to txtRate1. The cash discount
        /// applies to that reduced rate in the same way, and what remains goes to txtRate. Example:
        /// MRP 200, item "10%" and cash "5" give 20, then 180, then 9 and a rate of 171.
        /// </summary>
        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double Mrp = 0;
                double ItemCashDiscPer = 0;
                double Temp = 0;
                double TempRateAmt = 0;
                double DiscCashPer = 0;
                double CashDiscAmt = 0;
                double RateAmt = 0;

                // An empty MRP counts as zero. A non-numeric one throws before anything is
                // written, so the output boxes keep their old values.
                if (txtMRP.Text.ToString().Trim() != "")
                {
                    Mrp = double.Parse(txtMRP.Text.ToString());
                }
                string tb;
                if (txtItemDecPer.Text.ToString().Trim() != "")
                {
                    // A '%' marker and a bare number both mean a percentage, while '=' means the
                    // number is the discount amount itself. A marker with nothing else, such as
                    // "%", leaves the discount at zero.
                    if (txtItemDecPer.Text.Contains("%"))
                    {
                        tb = txtItemDecPer.Text.ToString();
                        tb = tb.Replace("%", string.Empty);
                        if (tb.Trim().Length > 0)
                        {
                            ItemCashDiscPer = double.Parse(tb.ToString());
                            Temp = Mrp * ItemCashDiscPer / 100;
                        }
                    }
                    else if (txtItemDecPer.Text.Contains("="))
                    {
                        tb = txtItemDecPer.Text.ToString();
                        tb = tb.Replace("=", string.Empty);
                        if (tb.Trim().Length > 0)
                        {
                            Temp = double.Parse(tb.ToString());
                        }
                    }
                    else
                    {
                        ItemCashDiscPer = double.Parse(txtItemDecPer.Text.ToString());
                        Temp = Mrp * ItemCashDiscPer / 100;
                    }
                }

                txtItemdesc.Text = Temp.ToString();
                // TempRateAmt, the rate after the item discount, is the base for the cash
                // discount, not MRP. For example, MRP 100 with 10% then 10% gives 81, not 80.
                TempRateAmt = Mrp - Temp;
                txtRate1.Text = TempRateAmt.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        tb = txtDiscper.Text.ToString();
                        tb = tb.Replace("%", string.Empty);
                        if (tb.Trim().Length > 0)
                        {
                            DiscCashPer = double.Parse(tb.ToString());
                            CashDiscAmt = TempRateAmt * DiscCashPer / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        tb = txtDiscper.Text.ToString();
                        tb = tb.Replace("=", string.Empty);
                        if (tb.Trim().Length > 0)
                        {
                            CashDiscAmt = double.Parse(tb.ToString());
                        }
                    }
                    else
                    {
                        DiscCashPer = double.Parse(txtDiscper.Text.ToString());
                        CashDiscAmt = TempRateAmt * DiscCashPer / 100;
                    }
                }
                // Results are displayed unrounded, unlike the GST amounts in GST_Fuction_Grid,
                // which are rounded to two places.
                txtDiscAmt.Text = CashDiscAmt.ToString();
                RateAmt = TempRateAmt - CashDiscAmt;
                txtRate.Text = RateAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion AmiTextChangeEvents

        #region AmiTextkeyDown

        /// <summary>
        /// Any key pressed in the transport box opens the shared frmList picker over keyword list
        /// 12, seeded with the pressed letter. The chosen item's text is copied back into the box
        /// before focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objItem;
                MDI.frmList objfrmlst = new MDI.frmList();
                objfrmlst.strKeyCode = "Transport";
                objfrmlst.Text = "Transport";
                objfrmlst.intKeyNo = 12;
                // The next block repeats this letter check and has the final say. Key codes 65–90
                // (A–Z) become the search text, and any other key, Return included, clears it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmlst.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objfrmlst.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmlst.InputText = "";
                }

                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(objfrmlst.intKeyNo);
                List<Weldano.AmisysItem> lstUnits = new List<Weldano.AmisysItem>();
                // Each keyword becomes a pick-list item built from its key value and group number,
                // in the order FillList returns them.
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lstUnits.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                objfrmlst.Myitems = lstUnits;
                // The popup position is taken from gbWork's left edge and txtTransport's top, so
                // moving either control moves where the list appears.
                objfrmlst.X_Axis = gbWork.Location.X + 115;
                objfrmlst.Y_Axis = txtTransport.Location.Y - 5;
                objfrmlst.W_Width = 320;
                objfrmlst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objfrmlst.EnterKeyPressed = true;
                else
                    objfrmlst.EnterKeyPressed = false;
                objfrmlst.ShowDialog();

                // SelItem is read before the picker is disposed. SendKeys then sends a Tab so
                // focus leaves the transport box.
                objItem = objfrmlst.SelItem;
                objfrmlst.Dispose();
                txtTransport.Text = objItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion AmiTextkeyDown

        #endregion CommonControlEvents

        #region GST

        /// <summary>
        /// Changing the registration status or the reverse-charge option reruns the form-level
        /// GST_Fuction and then recomputes every grid row.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// For each item row (column 10 = "I"), takes the taxable amount in column 45 and writes
        /// the CGST, SGST and IGST amounts to columns 47, 49 and 51, their sum to 52, and amount
        /// plus tax to 55. An "UnRegistered" party without reverse charge gets zero tax. Otherwise
        /// each amount is amount × rate (columns 46, 48, 50) / 100. Example: 1000 at 9% + 9% gives
        /// 90 + 90 = 180 and 1180.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A null type cell throws here, and because the catch is outside the loop,
                    // every later row keeps its old tax values.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double Amt = 0;
                        double SGSTPer = 0;
                        double SGSTAmt = 0;
                        double CGSTPer = 0;
                        double CGSTAmt = 0;
                        double IGSTPer = 0;
                        double IGSTAmt = 0;
                        double TAmt = 0;

                        // The amount in column 45 is parsed without an empty check, so an empty
                        // amount also ends the whole pass.
                        Amt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());

                        // The combo text must equal "UnRegistered" exactly; any other text,
                        // including other casing, takes the taxed branch.
                        if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                        {
                            dataGridView1[47, i].Value = CGSTAmt.ToString();
                            dataGridView1[49, i].Value = SGSTAmt.ToString();
                            dataGridView1[51, i].Value = IGSTAmt.ToString();
                            TAmt = CGSTAmt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, i].Value = TAmt.ToString();
                            TAmt = Amt + TAmt;
                            dataGridView1[55, i].Value = TAmt.ToString();
                        }
                        else
                        {
                            // A null or blank rate counts as zero, so a row with only IGST set
                            // gets no CGST or SGST.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                CGSTPer = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            CGSTAmt = Amt * CGSTPer / 100;
                            // Each tax is rounded to two places away from zero before the parts
                            // are summed. For example, 333.33 at 9% is 29.9997, which becomes
                            // 30.00 for both CGST and SGST, for a total tax of 60.00.
                            CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = CGSTAmt.ToString();
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                SGSTPer = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            SGSTAmt = Amt * SGSTPer / 100;
                            SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = SGSTAmt.ToString();

                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                IGSTPer = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            IGSTAmt = Amt * IGSTPer / 100;
                            IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = IGSTAmt.ToString();
                            TAmt = CGSTAmt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, i].Value = TAmt.ToString();
                            TAmt = Amt + TAmt;
                            dataGridView1[55, i].Value = TAmt.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion GST

        #region Gird2

        /// <summary>
        /// Toggles the tick in column 1 of a clicked allocation row and sets that row's amount in
        /// column 11. Rows 0–2 and the last row are ignored. Column 11 of row 1, row 2 and the last
        /// row supply the limits used below, and column 20 of the clicked row gives its own amount.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strGridChange = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dtotPay = 0;
                        double dtotRec = 0;
                        double dRecAmt = 0;
                        double dPayAmt = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dtotPay = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dtotRec = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dRecAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dPayAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the last row's column 11 already exceeds row 1's value, the click
                        // is undone. The row's amount is zeroed and its tick cleared with
                        // blnGridChanged off, so those writes do not recalculate, and then one
                        // direct call to CellValueChanged recalculates.
                        if (dPayAmt > dtotPay)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The tick cell may hold "0"/"1" text or a Boolean, so both forms are
                        // tested. An unticked row is ticked only when row 2's value is not zero;
                        // otherwise the click does nothing.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dtotRec == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strGridChange = "T";
                        }
                        else
                        {
                            // The "1" test comes first because Convert.ToBoolean throws on the
                            // text "1"; only "True" or "False" text should reach it.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && !Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                if (dtotRec == 0)
                                {
                                    return;
                                }
                                DataGridView2[1, e.RowIndex].Value = true;
                                strGridChange = "T";
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    strGridChange = "F";
                                }
                                else
                                {
                                    if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                                    {
                                        DataGridView2[1, e.RowIndex].Value = false;
                                        strGridChange = "F";
                                    }
                                }
                            }
                        }

                        // A newly ticked row gets the smaller of its own amount and row 2's value.
                        // For example, 500 against 300 gives 300, and 500 against 800 gives 500.
                        // Unticking writes 0.
                        if (strGridChange == "T")
                        {
                            if (dtotRec >= dRecAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dRecAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dtotRec.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, which is why the other handlers
        /// clear the flag before writing several cells and set it again afterwards. After
        /// RcptPymtGridCalculate updates the grid by reference, the last row's column 11 is copied
        /// to txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is a setting for the whole grid, so it is recomputed on every cell entered.
        /// Editing is allowed only in rows other than 0–2 and the last, and only in columns after
        /// 10 other than the last.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell c = DataGridView2.CurrentCell;
                int irow = DataGridView2.Rows.Count;
                int icol = c.ColumnIndex;
                int irowno = c.RowIndex;
                if (irowno == 0 || irowno == 1 || irowno == 2 || irowno == irow - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                {
                    if (icol <= 10 || icol == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                        return;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps column 11 of rows 1 and 2 equal to the total. If the allocated amount in txtRecAmt
        /// exceeds the new total, every row from 1 to the second-last marked "P" in column 0 has
        /// its amount zeroed and its tick cleared while recalculation is off. For example, a total
        /// that drops to 400 while 600 is allocated clears those rows, then rows 1 and 2 become
        /// 400.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dTotal = 0;
                // An empty total or received amount counts as zero; a non-numeric one throws and
                // goes to the catch.
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dRecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dRecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                if (dRecAmt > dTotal)
                {
                    if (dRecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // Recalculation is switched back on before rows 1 and 2 receive the
                            // new total, so those writes are the ones that may trigger it.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dTotal.ToString();
                            DataGridView2[11, 2].Value = dTotal.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dTotal.ToString();
                        DataGridView2[11, 2].Value = dTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Gird2

        #endregion LocalFunctions

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, and
            // base.Dispose always runs after it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    #endregion Invoice
}
