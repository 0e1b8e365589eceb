/*
 * Handles the events of an invoice entry form. A barcode entered in single mode is looked up in
 * stock, and the matching item, color, size and godown fill the entry fields. Changing size or
 * godown, or picking a color, re-reads the stock figure into txtStock through Get_Stock. Checking
 * chkBarcode turns the barcode box into a multiline input and disables the per-line fields, and
 * leaving the box then only moves focus to btnAdd. validate_stock checks grid rows against their
 * closing stock, Set_strInvoiceNo composes the displayed invoice number from an INI template, and
 * every catch block reports through the shared LogMessage field.
 */
using ClassLibrary1;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {
        #region METHODS
        /// <summary>
        /// In multiline barcode mode nothing is looked up here; otherwise a non-blank barcode is
        /// validated and resolved into the entry fields.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (chkBarcode.Checked)
                {
                    btnAdd.Focus();
                }
                else
                {

                    // A blank box is skipped without a message, so the user can tab past it and
                    // fill the fields by hand.
                    if (txtBarCode.Text.Trim().Length > 0)
                    {
                        // Barcodes shorter than seven characters are rejected before any database
                        // call, with the same field reset as a failed lookup.
                        if (txtBarCode.Text.Length < 7)
                        {
                            MessageBox.Show("Invalid Barcode");
                            alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";
                            txtsize.Text = "";
                            alstColorNew.SelText = "";
                            alstColorNew.SelId = 0;
                            txtPcs.Text = "";
                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                            return;
                        }
                        // The barcode is upper-cased before the lookup, so lower-case input
                        // matches the same stock row.
                        string SETBarcode = txtBarCode.Text.ToString().ToUpper();
                        DataTable dtDetails = new DataTable();
                        dtDetails = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode_DNX(SETBarcode);
                        if (dtDetails.Rows.Count == 0)
                        {
                            MessageBox.Show("Invalid Barcode");
                            alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";
                            txtsize.Text = "";
                            alstColorNew.SelId = 0;
                            alstColorNew.SelText = "";
                            txtPcs.Text = "";
                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                            return;
                        }
                        // Only the first returned row is used. The size is assigned before item
                        // and color, so any TextChanged stock refresh it triggers still sees the
                        // previous item.
                        txtsize.Text = dtDetails.Rows[0]["S_Size"].ToString();
                        alstItem.SelGroupId = int.Parse(dtDetails.Rows[0]["IM_GrpNo"].ToString());
                        alstItem.SelId = int.Parse(dtDetails.Rows[0]["S_ItemId"].ToString());
                        alstItem.SelText = dtDetails.Rows[0]["IM_ItemName"].ToString();
                        alstColorNew.SelId = int.Parse(dtDetails.Rows[0]["S_ColorIds"].ToString());
                        alstColorNew.SelText = dtDetails.Rows[0]["CM_ColorName"].ToString() + " - " + dtDetails.Rows[0]["S_Color"].ToString();
                        // The godown is assigned last, so a stock refresh driven by its
                        // TextChanged sees the new item, color and size together.
                        txtBranch.Text = dtDetails.Rows[0]["S_Godown"].ToString();
                        txtPcs.Focus();
                    }
                }
            }
            catch (Exception)
            {
                // This path also catches non-numeric ids from int.Parse above, and it resets the
                // same fields as the explicit failure paths.
                MessageBox.Show("Invalid Barcode");
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";

                txtsize.Text = "";
                alstColorNew.SelText = "";
                alstColorNew.SelId = 0;
                txtPcs.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }
        /// <summary>
        /// Places the color popup relative to the gbWork group box with a fixed size of 180 by 250,
        /// then loads its rows.
        /// </summary>
        private void alstColorNew_ShowList()
        {
            alstColorNew.X_Axis = gbWork.Left + alstColorNew.Location.X;
            // The vertical position is offset by gbWork.Top.
            alstColorNew.Y_Axis = gbWork.Top + alstColorNew.Location.Y - 50;
            alstColorNew.W_Width = 180;
            alstColorNew.H_Height = 250;

            // Once an item is chosen, colors are read for that item id; otherwise the general
            // color list is read with an empty filter.
            DataTable dt = new DataTable();
            if (alstItem.SelId > 0)
            {
                Program.ObjItemDL.ReadAll_Color_DNX(ref dt, alstItem.SelId,true);
            }
            else
            {
                Program.ObjItemDL.ReadAll_Color(ref dt, "");
            }
            alstColorNew.FilterFlag = "C";
            alstColorNew.DisplayMember = "ColorName";
            alstColorNew.ValueMember = "CM_Id";
            alstColorNew.dt = dt;
        }
        /// <summary>
        /// txtStock is reset to "0" first, so it stays "0" when no item is chosen or the query
        /// returns no rows.
        /// </summary>
        public void Get_Stock()
        {
            try
            {
                txtStock.Text = "0";
                DataTable dt = new DataTable();
                if (alstItem.SelId > 0)
                {
                    // The color id goes in as text, and it is "0" when no color is selected; size
                    // and godown come straight from their text boxes.
                    dt = ObjLedgerDL.GetOpening_DNX(alstItem.SelId, alstColorNew.SelId.ToString(), txtsize.Text, txtBranch.Text);
                    // When several rows come back, each overwrites the box, so the last row's
                    // Stock is what remains.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtStock.Text = dt.Rows[i]["Stock"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void txtBranch_TextChanged(object sender, EventArgs e)
        {
            Get_Stock();
        }

        private void txtsize_TextChanged(object sender, EventArgs e)
        {
            Get_Stock();
        }

        /// <summary>
        /// Clearing the size makes the stock lookup that follows use the new color without a stale
        /// size.
        /// </summary>
        private void alstColorNew_SelIndexChanged()
        {
            txtsize.Text = "";
            Get_Stock();
        }
        #endregion

        private void txtBarCode_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The checked and unchecked branches mirror each other, switching the same fifteen
        /// controls and resizing the barcode box between 200 by 70 and 109 by 20.
        /// </summary>
        private void chkBarcode_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBarcode.Checked)
            {
                txtBarCode.Multiline = true;
                txtBarCode.Height = 70;
                txtBarCode.Width = 200;
                alstItem.Enabled = false;
                alstHSNCode.Enabled = false;
                alstColorNew.Enabled = false;
                txtsize.Enabled = false;
                txtBranch.Enabled = false;
                cmbUnit.Enabled = false;
                txtPcs.Enabled = false;
                txtMtrs.Enabled = false;
                txtRate.Enabled = false;
                cmbPCSMtrs.Enabled = false;
                txtDiscper.Enabled = false;
                txtcgstper.Enabled = false;
                txtsgstper.Enabled = false;
                txtIgstPer.Enabled = false;

            }
            else
            {
                txtBarCode.Multiline = false;
                txtBarCode.Height = 20;
                txtBarCode.Width = 109;
                alstItem.Enabled = true;
                alstHSNCode.Enabled = true;
                alstColorNew.Enabled = true;
                txtsize.Enabled = true;
                txtBranch.Enabled = true;
                cmbUnit.Enabled = true;
                txtPcs.Enabled = true;
                txtMtrs.Enabled = true;
                txtRate.Enabled = true;
                cmbPCSMtrs.Enabled = true;
                txtDiscper.Enabled = true;
                txtcgstper.Enabled = true;
                txtsgstper.Enabled = true;
                txtIgstPer.Enabled = true;

            }
        }
        /// <summary>
        /// Returns true at the first short row, after colouring it red and moving the current cell
        /// to its column 28; returns false when every row passes.
        /// </summary>
        public Boolean validate_stock()
        {
            try {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 holds "I" are checked; all other rows are skipped.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double inpcs = 0;
                        double closingpcs = 0;
                        // Column 31 picks the required quantity: "P" uses column 28, and anything
                        // else, including null, uses column 29.
                        if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() == "P")
                        {
                            if ((dataGridView1[28, i].Value != null) && ((dataGridView1[28, i].Value.ToString()).Trim() != ""))
                                inpcs = double.Parse(dataGridView1[28, i].Value.ToString());
                        }
                        else
                        {
                            if ((dataGridView1[29, i].Value != null) && ((dataGridView1[29, i].Value.ToString()).Trim() != ""))
                                inpcs = double.Parse(dataGridView1[29, i].Value.ToString());
                        }
                        // Empty or null cells leave the quantities at 0. For example, closing 5
                        // against required 8 marks the row short, while closing 8 against 8
                        // passes.
                        if ((dataGridView1[22, i].Value != null) && ((dataGridView1[22, i].Value.ToString()).Trim() != ""))
                            closingpcs = double.Parse(dataGridView1[22, i].Value.ToString());

                        if (closingpcs < inpcs)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                            dataGridView1.CurrentCell = dataGridView1[28, i];
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown, and the method then returns false, the same
                // result as no short row.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }
        /// <summary>
        /// The template comes from the company INI, defaulting to PFX-INVOICENO-SFX, and its tokens
        /// are replaced by the text of the matching boxes.
        /// </summary>
        public void Set_strInvoiceNo()
        {

            try
            {
                string strFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                strFormat = strFormat.Replace("PFX", txtPrefix.Text.ToString());
                strFormat = strFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strFormat = strFormat.Replace("INVNO", txtInvNo.Text.ToString());
                // With prefix A, invoice number 12 and an empty suffix, the default template gives
                // "A-12" because the whole "-SFX" token is dropped.
                if (txtSuffix.Text.Length > 0)
                {
                    strFormat = strFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    strFormat = strFormat.Replace("-SFX", "");
                }

                txtStrInvNo.Text = strFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        private void alstHaste_SelIndexChanged()
        {

        }
        /// <summary>
        /// Disposes the designer component container only when called with disposing true, then
        /// lets the base form release its own resources.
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
