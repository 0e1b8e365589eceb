/*
 * Windows Forms handlers for a sales invoice entry form: they load a grid line back into the item
 * editors, build invoice numbers and a formatted invoice string, price items from MRP and
 * discounts, filter keystrokes, and pick a transport name from a keyword list.
 * Fill_Controls_From_GridView reads fixed column positions of dataGridView1 into the editor
 * controls, records the edited row in IntRow and sets Flag to "E". For piece-counted rows it also
 * appends an OrderTransaction to lstInvoiceTran. Get_InvNo fills the prefix and number boxes that
 * Set_strInvoiceNo then joins through an INI-defined pattern. txtDiscAmt_TextChanged chains its
 * steps so each rate box feeds the next, and most handlers show and log any exception rather than
 * rethrowing it.
 */
namespace ABM_6.Forms.GInvoice
{
    using Weldano;
    using ObbeNix;
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using IxveRix;
    using IxveRix.Defination;
    using System.Data;

    public partial class frmGInvoiceRESNew : Form
    {

        /// <summary>
        /// Loads the grid's current row back into the entry controls so the line can be edited.
        /// Every value is read by fixed column index, so reordering or inserting grid columns
        /// shifts what lands in each control.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                DataGridViewRow dgvRow = new DataGridViewRow();

                // If there is no current row, dgvRow is null and the first index access throws,
                // which the catch below reports.
                dgvRow = dataGridView1.CurrentRow;

                // Rows whose column 10 is null or empty are skipped entirely, so nothing is loaded
                // and Flag is left unchanged.
                if (dataGridView1[10, dgvRow.Index].Value != null && dataGridView1[10, dgvRow.Index].Value.ToString() != "")
                {
                    
                    // Only rows marked "I" in column 10 are loaded; any other non-empty marker
                    // also leaves the form untouched.
                    if (dataGridView1[10, dgvRow.Index].Value.ToString() == "I")
                    {
                        // IntRow is set before any cell is read, so it already points at this row
                        // even if a later read throws and Flag is never set.
                        IntRow = dgvRow.Index;

                        // Columns 3, 4, 5, 2, 6, 22, 24 and 34 are read without null checks; a
                        // null cell there throws and stops the load partway, leaving earlier
                        // controls filled and later ones with their old values.
                        cmbGroup.Text = dataGridView1[3, dgvRow.Index].Value.ToString();

                        // int.Parse throws a FormatException when column 4 is not a whole number,
                        // so the item selector is not set in that case.
                        int Item_Id = int.Parse(dataGridView1[4, dgvRow.Index].Value.ToString());
                        string Item_Desc = dataGridView1[5, dgvRow.Index].Value.ToString();
                        alstItem.SelText = Item_Desc.ToString();
                        alstItem.SelId = Item_Id;

                        txtBarCode.Text = dataGridView1[2, dgvRow.Index].Value.ToString();
                        txtDesign.Text = dataGridView1[6, dgvRow.Index].Value.ToString();
                        txtColor.Text = dataGridView1[22, dgvRow.Index].Value.ToString();
                        txtColorId.Text = dataGridView1[24, dgvRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, dgvRow.Index].Value.ToString();
                     
                        // The flat discount, second rate and metres boxes are only overwritten
                        // when their cells hold text; otherwise they keep whatever they showed
                        // before.
                        if (dataGridView1[56, dgvRow.Index].Value != null && dataGridView1[56, dgvRow.Index].Value.ToString() != "")
                        {
                            txtFlatDiscount.Text = dataGridView1[56, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[57, dgvRow.Index].Value != null && dataGridView1[57, dgvRow.Index].Value.ToString() != "")
                        {
                            txtRate2.Text = dataGridView1[57, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[29, dgvRow.Index].Value != null && dataGridView1[29, dgvRow.Index].Value.ToString() != "")
                        {
                            txtmtrs.Text = dataGridView1[29, dgvRow.Index].Value.ToString();
                        }
                        // Column 31 holds the unit code: "M" selects MTRS and "K" selects KG, and
                        // both enable the metres box and take the piece count from column 28. Any
                        // other code, null excepted, falls to PCS; a null column 31 throws.
                        if (dataGridView1[31, dgvRow.Index].Value.ToString() == "M")
                        {
                            cmbPCSMtrs.Text = "MTRS";
                            txtmtrs.Enabled = true;

                            txtPcs.Text = dataGridView1[28, dgvRow.Index].Value.ToString();
                        }
                        else if (dataGridView1[31, dgvRow.Index].Value.ToString() == "K")
                        {
                            cmbPCSMtrs.Text = "KG";
                            txtmtrs.Enabled = true;

                            txtPcs.Text = dataGridView1[28, dgvRow.Index].Value.ToString();
                        }
                        else
                        {
                            // In PCS mode the metres box is disabled and a size breakdown is built
                            // from the row's size columns.
                            cmbPCSMtrs.Text = "PCS";
                            txtmtrs.Enabled = false;

                            // objIT collects the per-size quantities from columns 7 to 9 and 11 to
                            // 21, skipping column 10 because it holds the row marker.
                            OrderTransaction objIT = new OrderTransaction();

                            if (dataGridView1[7, dgvRow.Index].Value != null && dataGridView1[7, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.XS__IT_XS =  Convert.ToDouble(dataGridView1[7, dgvRow.Index].Value.ToString());
                                if (objIT.XS__IT_XS > 0)
                                {
                                    txtPcs.Text = objIT.XS__IT_XS.ToString();
                                }
                            }
                            if (dataGridView1[8, dgvRow.Index].Value != null && dataGridView1[8, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.S__IT_S =Convert.ToDouble(dataGridView1[8, dgvRow.Index].Value.ToString());
                                if (objIT.S__IT_S > 0)
                                {
                                    txtPcs.Text = objIT.S__IT_S.ToString();
                                }
                            }
                            if (dataGridView1[9, dgvRow.Index].Value != null && dataGridView1[9, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.M__IT_M = Convert.ToDouble(dataGridView1[9, dgvRow.Index].Value.ToString());
                                if (objIT.M__IT_M > 0)
                                {
                                    txtPcs.Text = objIT.M__IT_M.ToString();
                                }
                            }
                            if (dataGridView1[11, dgvRow.Index].Value != null && dataGridView1[11, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.L__IT_L =Convert.ToDouble(dataGridView1[11, dgvRow.Index].Value.ToString());
                                if (objIT.L__IT_L > 0)
                                {
                                    txtPcs.Text = objIT.L__IT_L.ToString();
                                }
                            }
                            if (dataGridView1[12, dgvRow.Index].Value != null && dataGridView1[12, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.XL__IT_XL = Convert.ToDouble(dataGridView1[12, dgvRow.Index].Value.ToString());
                                if (objIT.XL__IT_XL > 0)
                                {
                                    txtPcs.Text = objIT.XL__IT_XL.ToString();
                                }
                            }
                            if (dataGridView1[13, dgvRow.Index].Value != null && dataGridView1[13, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[13, dgvRow.Index].Value.ToString());
                                if (objIT.TwoXL__IT_2XL > 0)
                                {
                                    txtPcs.Text = objIT.TwoXL__IT_2XL.ToString();
                                }
                            }
                            if (dataGridView1[14, dgvRow.Index].Value != null && dataGridView1[14, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.ThreeXL__IT_3XL =Convert.ToDouble(dataGridView1[14, dgvRow.Index].Value.ToString());
                                if (objIT.ThreeXL__IT_3XL > 0)
                                {
                                    txtPcs.Text = objIT.ThreeXL__IT_3XL.ToString();
                                }
                            }
                            if (dataGridView1[15, dgvRow.Index].Value != null && dataGridView1[15, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.FourXL__IT_4XL =Convert.ToDouble(dataGridView1[15, dgvRow.Index].Value.ToString());
                                if (objIT.FourXL__IT_4XL > 0)
                                {
                                    txtPcs.Text = objIT.FourXL__IT_4XL.ToString();
                                }
                            }
                            if (dataGridView1[16, dgvRow.Index].Value != null && dataGridView1[16, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.FiveXL__IT_5XL = Convert.ToDouble(dataGridView1[16, dgvRow.Index].Value.ToString());
                                if (objIT.FiveXL__IT_5XL > 0)
                                {
                                    txtPcs.Text = objIT.FiveXL__IT_5XL.ToString();
                                }
                            }
                            if (dataGridView1[17, dgvRow.Index].Value != null && dataGridView1[17, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.SixXL__IT_6XL = Convert.ToDouble(dataGridView1[17, dgvRow.Index].Value.ToString());
                                if (objIT.SixXL__IT_6XL > 0)
                                {
                                    txtPcs.Text = objIT.SixXL__IT_6XL.ToString();
                                }
                            }
                            if (dataGridView1[18, dgvRow.Index].Value != null && dataGridView1[18, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.SevenXL__IT_7XL = Convert.ToDouble(dataGridView1[18, dgvRow.Index].Value.ToString());
                                if (objIT.SevenXL__IT_7XL > 0)
                                {
                                    txtPcs.Text = objIT.SevenXL__IT_7XL.ToString();
                                }
                            }
                            if (dataGridView1[19, dgvRow.Index].Value != null && dataGridView1[19, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.EightXL__IT_8XL = Convert.ToDouble(dataGridView1[19, dgvRow.Index].Value.ToString());
                                if (objIT.EightXL__IT_8XL > 0)
                                {
                                    txtPcs.Text = objIT.EightXL__IT_8XL.ToString();
                                }
                            }
                            if (dataGridView1[20, dgvRow.Index].Value != null && dataGridView1[20, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.NineXL__IT_9XL = Convert.ToDouble(dataGridView1[20, dgvRow.Index].Value.ToString());
                                if (objIT.NineXL__IT_9XL > 0)
                                {
                                    txtPcs.Text = objIT.NineXL__IT_9XL.ToString();
                                }
                            }
                            if (dataGridView1[21, dgvRow.Index].Value != null && dataGridView1[21, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.TenXL__IT_10XL = Convert.ToDouble(dataGridView1[21, dgvRow.Index].Value.ToString());
                                if (objIT.TenXL__IT_10XL > 0)
                                {
                                    txtPcs.Text = objIT.TenXL__IT_10XL.ToString();
                                }
                            }
                            // Colour text and colour ids are copied into objIT only when present,
                            // so an empty cell leaves those properties at their defaults.
                            if (dataGridView1[22, dgvRow.Index].Value != null && dataGridView1[22, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.Color__IT_Color = dataGridView1[22, dgvRow.Index].Value.ToString();
                            }
                            if (dataGridView1[24, dgvRow.Index].Value != null && dataGridView1[24, dgvRow.Index].Value.ToString() != "")
                            {
                                objIT.ColorIds__IT_ColorIds = dataGridView1[24, dgvRow.Index].Value.ToString();
                            }

                            // The breakdown is appended, not merged, so loading the same row twice
                            // adds two entries to lstInvoiceTran.
                            lstInvoiceTran.Add(objIT);

                            // Column 28 is written last and replaces any size quantity shown
                            // above, so txtPcs always ends with column 28 in PCS mode as in the
                            // other unit modes.
                            txtPcs.Text = dataGridView1[28, dgvRow.Index].Value.ToString();
                        }

                        // The HSN selector needs both columns: 43 is parsed as a long id, and 44
                        // supplies its text without a null check of its own.
                        if (dataGridView1[43, dgvRow.Index].Value != null && dataGridView1[43, dgvRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[43, dgvRow.Index].Value.ToString());
                            alstHSNCode.SelText = dataGridView1[44, dgvRow.Index].Value.ToString();
                        }

                        // MRP, item discount, discount and the three GST percentages are only
                        // replaced when their cells hold text, so blank cells keep the editor's
                        // current values.
                        if (dataGridView1[36, dgvRow.Index].Value != null && dataGridView1[36, dgvRow.Index].Value.ToString() != "")
                        {
                            txtMRP.Text = dataGridView1[36, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[37, dgvRow.Index].Value != null && dataGridView1[37, dgvRow.Index].Value.ToString() != "")
                        {
                            txtItemDecPer.Text = dataGridView1[37, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[40, dgvRow.Index].Value != null && dataGridView1[40, dgvRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[46, dgvRow.Index].Value != null && dataGridView1[46, dgvRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[48, dgvRow.Index].Value != null && dataGridView1[48, dgvRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[50, dgvRow.Index].Value != null && dataGridView1[50, dgvRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dgvRow.Index].Value.ToString();
                        }
               

                        // Flag "E" is reached only when the whole load succeeds.
                        Flag = "E";
                    }

                }

              }
            catch (Exception exception)
            {
                // Builds one line from the form name, the current method name, the message and the
                // source, then shows it and writes it to the exception log. The exception is not
                // rethrown, so callers cannot tell that the load failed.
                this.LogMessage = string.Concat(new object[] { "Err ~ ", base.Name, " ~  ", System.Reflection.MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            
        }

        /// <summary>
        /// Fills the prefix, numeric invoice number, formatted invoice number and bale number from
        /// the selected sales account. There is no try block, so a missing selection or a
        /// non-numeric number throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView SelectedRecord;
            // SelectedItem is expected to be a DataRowView from a bound table; with no selection,
            // SelectedRecord is null and the next line throws.
            SelectedRecord = (DataRowView)cmbSales.SelectedItem;

            DataRow dr2;
            dr2 = SelectedRecord.Row;

            string Pfx;
            // The account row must have an AM_Prefix column; a missing column makes the indexer
            // throw.
            Pfx = dr2["AM_Prefix"].ToString();
            txtPrefix.Text = Pfx;

            string TretPrdBrk = txtPrefix.Text;

            // The next number is requested for the prefix and suffix pair now shown on the form.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(TretPrdBrk, txtSuffix.Text));
            // Convert.ToInt32 throws a FormatException if the returned number text is not a plain
            // integer.
            int intInvno = Convert.ToInt32(txtInvNo.Text.ToString());

            // The bale number is kept equal to the formatted invoice number.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvno);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Metres input is filtered through the form's shared KeyPressValidation routine.
        /// </summary>
        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtmtrs, e);
        }

        /// <summary>
        /// Entering a lookup control sets a global flag; each of the three Enter handlers here
        /// writes a different code to it.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        /// <summary>
        /// Suppresses three specific grid data errors, matched by exact message text, and only when
        /// the offending cell's value is null. Any other error keeps the default ThrowException
        /// setting.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object dataErrorException;
            // An exact string match is needed, so a message that differs by even one character,
            // including leading spaces, is not suppressed.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                dataErrorException = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (dataErrorException == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // This branch returns at once when it suppresses the error; when the cell holds a
                // value it falls through to the check-box test below, which cannot match the same
                // message.
                dataErrorException = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (dataErrorException == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            // The check-box case is a separate if, so it is tested whenever the first branch ran
            // or the Boolean branch found a non-null value.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                dataErrorException = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (dataErrorException == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Writes the box's own text back into it unchanged.
        /// </summary>
        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {
            this.txtAgentComPer.Text = this.txtAgentComPer.Text.ToString();
        }
        private void alstMainAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alseMainSalesMan_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "M";
        }

        /// <summary>
        /// Toggling the check box rebuilds the grid columns through AddColumns each time.
        /// </summary>
        private void chkWithoutSize_CheckedChanged(object sender, EventArgs e)
        {
            AddColumns();
        }

        /// <summary>
        /// Any prefix edit rebuilds the formatted invoice string at once.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds the display invoice string by substituting the prefix, both invoice numbers and
        /// the suffix into a pattern from the company INI file. The pattern defaults to
        /// "PFX-INVOICENO-SFX" when the key is absent. For example, prefix "S", invoice number
        /// "0012" and an empty suffix give "S-0012".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                // The pattern is read from section SalesGInvoiceNew, key strInvoiceFormat, of the
                // company INI each time this runs, so edits to the file take effect without a
                // restart.
                string strInvoiceNoFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strInvoiceNoFormat = strInvoiceNoFormat.Replace("PFX", txtPrefix.Text.ToString());
                strInvoiceNoFormat = strInvoiceNoFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                // "INVNO" and "INVOICENO" are different tokens, so a pattern may use either the
                // formatted or the plain numeric invoice number.
                strInvoiceNoFormat = strInvoiceNoFormat.Replace("INVNO", txtInvNo.Text.ToString());

                // A non-empty suffix replaces every "SFX" token.
                if (txtSuffix.Text.Length > 0)
                {
                    strInvoiceNoFormat = strInvoiceNoFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With no suffix, only the "-SFX" form is removed; a pattern that writes SFX
                    // without a leading dash keeps the literal token.
                    strInvoiceNoFormat = strInvoiceNoFormat.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strInvoiceNoFormat;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", base.Name, " ~  ", System.Reflection.MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits, backspace, '.', '=' and '%', and limits which separators may be
        /// added based on what the text already holds. The branches are tried in order and the
        /// first match decides; the whole text is checked, not the caret position.
        /// </summary>
        private void txtItemDecPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' is present, a second '.' is refused while '=' and '%' are still accepted.
            // For example, "12.5" blocks '.', and "=1.5" also lands here, so it accepts '%'.
            if (Enumerable.Contains<char>(this.txtItemDecPer.Text, '.'))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (((e.KeyChar != '\b') && (e.KeyChar != '=')) && (e.KeyChar != '%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (Enumerable.Contains<char>(this.txtItemDecPer.Text, '='))
            {
                // With '=' or '%' present and no '.', only digits, backspace and '.' pass, so
                // "=12" refuses both '=' and '%'.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '\b') && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (Enumerable.Contains<char>(this.txtItemDecPer.Text, '%'))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '\b') && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((((e.KeyChar != '\b') && (e.KeyChar != '.')) && (e.KeyChar != '=')) && (e.KeyChar != '%')))
            {
                // On empty or digit-only text, any character outside digits, backspace, '.', '='
                // and '%' is swallowed.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// MRP input is filtered through the same shared KeyPressValidation routine as metres.
        /// </summary>
        private void txtMRP_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtMRP, e);
        }

        /// <summary>
        /// Recomputes the pricing chain: MRP less item discount gives Rate1, less the flat discount
        /// gives Rate2, and less the line discount gives Rate. Each discount box accepts "n%" or a
        /// plain "n" as a percentage, or "=n" as an absolute amount. For example, MRP 1000, item
        /// "10%", flat 50 and discount "5" give 100, 900, 850, 42.5 and a rate of 807.5.
        /// </summary>
        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double MRP = 0;
                double dblItemdisc = 0;
                double dblItemdisper = 0;
                double dblRate1 = 0;
                double dblDiscper = 0;
                double dblDiscAmt = 0;
                double dblRatePerUnit = 0;
                double temp1 = 0;
                double dblFlatDiscount = 0;

               
                // Empty MRP or flat discount count as zero; any other text that does not parse
                // throws and is reported by the catch.
                if (txtMRP.Text.ToString().Trim() != "") { MRP = double.Parse(txtMRP.Text.ToString()); }
                if (txtFlatDiscount.Text.ToString().Trim() != "") { dblFlatDiscount = double.Parse(txtFlatDiscount.Text.ToString()); }

                // '%' is checked before '=', so text holding both is treated as a percentage, and
                // the leftover '=' then makes double.Parse throw.
                if (txtItemDecPer.Text.ToString().Trim() != "")
                {
                    if (txtItemDecPer.Text.Contains("%"))
                    {
                        string temp;
                        temp = txtItemDecPer.Text.ToString();
                        temp = temp.Replace("%", string.Empty);
                        if (temp.Trim().Length > 0)
                        {
                            dblItemdisper = double.Parse(temp.ToString());
                            dblItemdisc = (MRP * dblItemdisper) / 100;
                        }
                    }
                    else if (txtItemDecPer.Text.Contains("="))
                    {
                        // "=n" is an absolute amount taken as given, not scaled by MRP.
                        string temp;
                        temp = txtItemDecPer.Text.ToString();
                        temp = temp.Replace("=", string.Empty);
                        if (temp.Trim().Length > 0)
                        {
                            dblItemdisc = double.Parse(temp.ToString());
                        }
                    }
                    else
                    {
                        // A bare number is treated the same as a percentage.
                        dblItemdisper = double.Parse(txtItemDecPer.Text.ToString());
                        dblItemdisc = (MRP * dblItemdisper) / 100;
                    }
                }

                // The item discount amount is always written, as 0 when the box is empty or only a
                // sign.
                txtItemdesc.Text = dblItemdisc.ToString();

                 dblRate1 = MRP - dblItemdisc;
                 txtRate1.Text = dblRate1.ToString();

                 // The flat discount is an absolute amount taken from Rate1, and the result is
                 // written to txtRate2 as the base for the line discount.
                 temp1 = dblRate1 - dblFlatDiscount;
                 txtRate2.Text = temp1.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string temp;
                        temp = txtDiscper.Text.ToString();
                        temp = temp.Replace("%", string.Empty);
                        if (temp.Trim().Length > 0)
                        {
                            dblDiscper = double.Parse(temp.ToString());
                            // Percentage line discounts are taken from the post-flat-discount rate
                            // (temp1), not from MRP.
                            dblDiscAmt = (temp1 * dblDiscper) / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string temp;
                        temp = txtDiscper.Text.ToString();
                        temp = temp.Replace("=", string.Empty);
                        if (temp.Trim().Length > 0)
                        {
                            dblDiscAmt = double.Parse(temp.ToString());
                        }
                    }
                    else
                    {
                        dblDiscper = double.Parse(txtDiscper.Text.ToString());
                        dblDiscAmt = (temp1 * dblDiscper) / 100;
                    }
                }
                txtDiscAmt.Text = dblDiscAmt.ToString();

                // No lower bound is applied, so discounts larger than the price give a negative
                // rate.
                dblRatePerUnit = temp1 - dblDiscAmt;

                txtRate.Text = dblRatePerUnit.ToString();
            }

            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", base.Name, " ~  ", System.Reflection.MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a keyword picker positioned beside the box,
        /// and the picked text is copied back. A letter key A–Z (key codes 65–90) seeds the
        /// picker's search text; any other key starts it empty.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList Item = new ABM_6.MDI.frmList();
                Item.strKeyCode = "Transport";
                Item.Text = "Transport";
                Item.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Item.InputText = e.KeyCode.ToString();
                }

                // This test decides the search text, because it runs after the one above and also
                // clears the text for non-letter keys.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    Item.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    Item.InputText = "";
                }

                // The keyword list for intKeyNo is loaded and converted into picker items of
                // keyword text and group number.
                List<ABM6_Item.Keyword> list = new List<ABM6_Item.Keyword>();
                list = Program.ObjKeywordDL.FillList(Item.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, (long)list[i].GrpNo__Z_GrpNo));
                }
                Item.Myitems = items;

                // The picker is placed relative to the group box and the transport box, with a
                // fixed 320 by 350 size.
                Item.X_Axis = gbWork.Location.X + 115;
                Item.Y_Axis = txtTransport.Location.Y - 5;
                Item.W_Width = 320;
                Item.H_Height = 350;

                // Enter is passed on as a flag so the picker can tell an Enter press from a typed
                // letter.
                if (e.KeyCode == Keys.Return)
                    Item.EnterKeyPressed = true;
                else
                    Item.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so the selection is read only
                // afterwards.
                Item.ShowDialog();

                // If the picker returns no item, SItem is null, and reading its Text throws into
                // the catch, leaving the transport text unchanged.
                AmisysItem SItem = Item.SelItem;
                txtTransport.Text = SItem.Text;
                // The TAB keystroke moves focus to the next control after a choice.
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", base.Name, " ~  ", System.Reflection.MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same keystroke rules as the item discount box, applied to the flat discount text: digits
        /// and backspace always pass, and which of '.', '=' and '%' may be added depends on which
        /// of them the text already contains, checked in that order.
        /// </summary>
        private void txtFlatDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Enumerable.Contains<char>(this.txtFlatDiscount.Text, '.'))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (((e.KeyChar != '\b') && (e.KeyChar != '=')) && (e.KeyChar != '%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (Enumerable.Contains<char>(this.txtFlatDiscount.Text, '='))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '\b') && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (Enumerable.Contains<char>(this.txtFlatDiscount.Text, '%'))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '\b') && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((((e.KeyChar != '\b') && (e.KeyChar != '.')) && (e.KeyChar != '=')) && (e.KeyChar != '%')))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Disposes designer-created components when called with disposing set, then lets the base
        /// Form release the window and its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
