/*
 * Holds the purchase entry form's grid-side logic: it copies a chosen grid row back into the entry
 * controls, builds the invoice number and its display string, works out the discount chain from
 * MRP down to cost rate, and recalculates GST amounts on every item row. Grid cells are addressed
 * by fixed column index, with column 10 used as a row type marker where only "I" rows are
 * processed. Fill_Controls_From_GridView leaves shared form state behind in IntRow, Flag and
 * lstInvoiceTran. Get_InvNo sets txtPrefix, which raises txtPrefix_TextChanged and so
 * Set_strInvoiceNo. The handlers at the end set Program.FormTypeFlag, filter key presses or rerun
 * these calculations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;

using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Account;
using IxveRix;
using IxveRix.Defination;
using ABM6_Reports;
using ABM6_Attendence;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : Form
    {

        private static bool dgFocusFlag = false;

        /// <summary>
        /// Loads the grid's current row into the entry controls so it can be edited. Nothing
        /// happens unless column 10 holds "I". Several cells (3, 4, 5, 2, 6, 22, 24, 34, 31, 28,
        /// 44) are read without a null check. A null there, or a non-numeric item id, throws into
        /// the catch, which stops the fill partway: controls set before the failure keep their new
        /// text and Flag is not changed.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell; row.Index then throws and
                // the catch below reports it.
                row = dataGridView1.CurrentRow;
                // An empty or null column 10 and any marker other than "I" skip the whole fill
                // silently, leaving IntRow and Flag untouched.
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, row.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the index of the row being loaded, so later code on this
                        // form can find the row these controls came from.
                        IntRow = row.Index;

                        cmbGroup.Text = dataGridView1[3, row.Index].Value.ToString();
                        alstItem.SelGroup = cmbGroup.Text.ToString();

                        // int.Parse throws FormatException for a non-numeric column 4, which ends
                        // the fill at this point.
                        int ItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                        string ItemText = dataGridView1[5, row.Index].Value.ToString();
                        alstItem.SelText = ItemText.ToString();
                        alstItem.SelId = ItemId;
                        txtBarCode.Text = dataGridView1[2, row.Index].Value.ToString();

                        txtDesign.Text = dataGridView1[6, row.Index].Value.ToString();

                        txtColor.Text = dataGridView1[22, row.Index].Value.ToString();
                        txtColorId.Text = dataGridView1[24, row.Index].Value.ToString();

                        txtRate.Text = dataGridView1[34, row.Index].Value.ToString();

                        // When column 29 is empty, txtmtrs keeps whatever text it already had from
                        // an earlier row.
                        if (dataGridView1[29, row.Index].Value != null && dataGridView1[29, row.Index].Value.ToString() != "") // Totalmtrs 
                        {
                            txtmtrs.Text = dataGridView1[29, row.Index].Value.ToString();
                        }
                        // Column 31 is the unit code: "M" shows MTRS and "K" shows KG, both with
                        // the metres box enabled. Any other value falls to PCS with the box
                        // disabled.
                        if (dataGridView1[31, row.Index].Value.ToString() == "M")
                        {
                            cmbPCSMtrs.Text = "MTRS";
                            txtmtrs.Enabled = true;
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
                            // In the PCS case a new OrderTransaction is built from the per-size
                            // quantity columns 7 to 9 and 11 to 21, skipping column 10, the type
                            // marker. Each positive size overwrites txtPcs, so the last positive
                            // one wins. For example, 2 in column 8 and 3 in column 12 leave "3",
                            // until the assignment from column 28 below replaces it.
                            OrderTransaction objInvoiceTran = new OrderTransaction();



                            if (dataGridView1[7, row.Index].Value != null && dataGridView1[7, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.XS__IT_XS = Convert.ToDouble(dataGridView1[7, row.Index].Value.ToString());
                                if (objInvoiceTran.XS__IT_XS > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.XS__IT_XS.ToString();
                                }
                            }


                            if (dataGridView1[8, row.Index].Value != null && dataGridView1[8, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.S__IT_S = Convert.ToDouble(dataGridView1[8, row.Index].Value.ToString());
                                if (objInvoiceTran.S__IT_S > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.S__IT_S.ToString();
                                }
                            }
                            if (dataGridView1[9, row.Index].Value != null && dataGridView1[9, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.M__IT_M = Convert.ToDouble(dataGridView1[9, row.Index].Value.ToString());
                                if (objInvoiceTran.M__IT_M > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.M__IT_M.ToString();
                                }
                            }
                            if (dataGridView1[11, row.Index].Value != null && dataGridView1[11, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.L__IT_L = Convert.ToDouble(dataGridView1[11, row.Index].Value.ToString());
                                if (objInvoiceTran.L__IT_L > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.L__IT_L.ToString();
                                }
                            }
                            if (dataGridView1[12, row.Index].Value != null && dataGridView1[12, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.XL__IT_XL = Convert.ToDouble(dataGridView1[12, row.Index].Value.ToString());
                                if (objInvoiceTran.XL__IT_XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.XL__IT_XL.ToString();
                                }
                            }
                            if (dataGridView1[13, row.Index].Value != null && dataGridView1[13, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[13, row.Index].Value.ToString());
                                if (objInvoiceTran.TwoXL__IT_2XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.TwoXL__IT_2XL.ToString();
                                }
                            }
                            if (dataGridView1[14, row.Index].Value != null && dataGridView1[14, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1[14, row.Index].Value.ToString());
                                if (objInvoiceTran.ThreeXL__IT_3XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.ThreeXL__IT_3XL.ToString();
                                }
                            }
                            if (dataGridView1[15, row.Index].Value != null && dataGridView1[15, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.FourXL__IT_4XL = Convert.ToDouble(dataGridView1[15, row.Index].Value.ToString());
                                if (objInvoiceTran.FourXL__IT_4XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.FourXL__IT_4XL.ToString();
                                }
                            }
                            if (dataGridView1[16, row.Index].Value != null && dataGridView1[16, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.FiveXL__IT_5XL = Convert.ToDouble(dataGridView1[16, row.Index].Value.ToString());
                                if (objInvoiceTran.FiveXL__IT_5XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.FiveXL__IT_5XL.ToString();
                                }
                            }
                            if (dataGridView1[17, row.Index].Value != null && dataGridView1[17, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.SixXL__IT_6XL = Convert.ToDouble(dataGridView1[17, row.Index].Value.ToString());
                                if (objInvoiceTran.SixXL__IT_6XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.SixXL__IT_6XL.ToString();
                                }
                            }
                            if (dataGridView1[18, row.Index].Value != null && dataGridView1[18, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.SevenXL__IT_7XL = Convert.ToDouble(dataGridView1[18, row.Index].Value.ToString());
                                if (objInvoiceTran.SevenXL__IT_7XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.SevenXL__IT_7XL.ToString();
                                }
                            }
                            if (dataGridView1[19, row.Index].Value != null && dataGridView1[19, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.EightXL__IT_8XL = Convert.ToDouble(dataGridView1[19, row.Index].Value.ToString());
                                if (objInvoiceTran.EightXL__IT_8XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.EightXL__IT_8XL.ToString();
                                }
                            }
                            if (dataGridView1[20, row.Index].Value != null && dataGridView1[20, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.NineXL__IT_9XL = Convert.ToDouble(dataGridView1[20, row.Index].Value.ToString());
                                if (objInvoiceTran.NineXL__IT_9XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.NineXL__IT_9XL.ToString();
                                }
                            }
                            if (dataGridView1[21, row.Index].Value != null && dataGridView1[21, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.TenXL__IT_10XL = Convert.ToDouble(dataGridView1[21, row.Index].Value.ToString());
                                if (objInvoiceTran.TenXL__IT_10XL > 0)
                                {
                                    txtPcs.Text = objInvoiceTran.TenXL__IT_10XL.ToString();
                                }
                            }

                            // Colour text and colour ids are copied onto the transaction only when
                            // present; otherwise those properties keep their default values.
                            if (dataGridView1[22, row.Index].Value != null && dataGridView1[22, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.Color__IT_Color = dataGridView1[22, row.Index].Value.ToString();
                            }
                            if (dataGridView1[24, row.Index].Value != null && dataGridView1[24, row.Index].Value.ToString() != "")
                            {
                                objInvoiceTran.ColorIds__IT_ColorIds = dataGridView1[24, row.Index].Value.ToString();
                            }


                            // A new entry is added to lstInvoiceTran each time a PCS row is
                            // loaded, so loading the same row twice adds two entries.
                            lstInvoiceTran.Add(objInvoiceTran);

                            // In every unit branch txtPcs ends up holding column 28, whatever the
                            // size columns put there before.
                            txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                        }

                        //HSN
                        if (dataGridView1[43, row.Index].Value != null && dataGridView1[43, row.Index].Value.ToString() != "")
                        {
                            // The HSN id is parsed as long from column 43, and its text comes from
                            // column 44 without a null check of its own.
                            alstHSNCode.SelId = long.Parse(dataGridView1[43, row.Index].Value.ToString());
                            alstHSNCode.SelText = dataGridView1[44, row.Index].Value.ToString();
                        }

                        //MRP
                        if (dataGridView1[36, row.Index].Value != null && dataGridView1[36, row.Index].Value.ToString() != "")
                        {
                            txtMRP.Text = dataGridView1[36, row.Index].Value.ToString();
                        }

                        //Item Desc %
                        if (dataGridView1[37, row.Index].Value != null && dataGridView1[37, row.Index].Value.ToString() != "")
                        {
                            txtItemDecPer.Text = dataGridView1[37, row.Index].Value.ToString();
                        }

                        //Disc%
                        if (dataGridView1[40, row.Index].Value != null && dataGridView1[40, row.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, row.Index].Value.ToString();
                        }

                        //CGST%
                        if (dataGridView1[46, row.Index].Value != null && dataGridView1[46, row.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, row.Index].Value.ToString();
                        }

                        //SGST%
                        if (dataGridView1[48, row.Index].Value != null && dataGridView1[48, row.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, row.Index].Value.ToString();
                        }

                        //IGST%
                        if (dataGridView1[50, row.Index].Value != null && dataGridView1[50, row.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, row.Index].Value.ToString();
                        }



                        // Flag becomes "E" only when every step above has succeeded, because an
                        // exception skips this line.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                // Error text has the form "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is shown to the user and then written to the exception log, a
                // pattern repeated in the other catch blocks.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Works out the next invoice number. It takes the prefix from the AM_Prefix column of the
        /// selected cmbSales row and the tax type id from cmbtaxtype, and adds month and day when
        /// blnDateWiseNumber is set. It then asks ObjPurchaseDL for the number and for its
        /// formatted invoice text. Failures are only shown in a message box, not logged.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The cast throws if SelectedItem is not a DataRowView, and a null selection fails
                // at drv.Row; the catch handles both.
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;
                DataRow row = drv.Row;
                string Prefix;

                Prefix = row["AM_Prefix"].ToString();
                // Setting txtPrefix raises TextChanged only when the text actually changes, and
                // Set_strInvoiceNo then runs before txtInvNo and txtInvoiceNo are updated below.
                txtPrefix.Text = Prefix;


                // Assigning the same prefix again raises no second TextChanged, since the text is
                // unchanged.
                txtPrefix.Text = Prefix;

                string InvoicePrefix = txtPrefix.Text;
                long tax_Id = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // Month and day stay 0 unless date-wise numbering is on, and they are passed to
                // GetInvNoTypeWise as zeros in that case.
                int dt = 0;
                int Month = 0;
                if (blnDateWiseNumber)
                {
                    Month = dtpDate.Value.Month;
                    dt = dtpDate.Value.Day;
                }
                int InvNo = ObjPurchaseDL.GetInvNoTypeWise(InvoicePrefix, "" , tax_Id, Month, dt);
                txtInvNo.Text = InvNo.ToString();
                // The formatted number is built from the numeric InvNo, the "PurchaseGInvoiceNew"
                // key and the selected date.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo, "PurchaseGInvoiceNew",dtpDate.Value);

                


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

 
     
        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtmtrs, e);
        }
        /// <summary>
        /// Entering the HSN list sets Program.FormTypeFlag to "HC"; the agent and salesman lists
        /// below set "B" and "M".
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        /// <summary>
        /// Suppresses three grid data errors, but only when the cell's value is null. The messages
        /// are matched by exact text, so any other wording, any other error, or a non-null value
        /// leaves ThrowException as the grid set it.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object value;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    // The return skips the check below. The first branch falls through to it, but
                    // one message cannot equal both strings, so the result is the same.
                    e.ThrowException = false; return;

                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null) e.ThrowException = false;
            }
        }

        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {
            // Assigning the text to itself changes nothing, so TextChanged is not raised again and
            // the handler does not recurse.
            txtAgentComPer.Text = txtAgentComPer.Text.ToString();
        }

        private void alstMainAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alseMainSalesMan_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "M";
        }

        private void chkWithoutSize_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the without-size option rebuilds the grid columns through AddColumns.
            AddColumns();
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            // The displayed invoice string is rebuilt on every prefix change, including the one
            // Get_InvNo makes.
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds the display invoice string from a template in the company INI (section
        /// "PurchaseGInvoiceNew", key "strInvoiceFormat"), with "PFX-INVOICENO-SFX" used when no
        /// value is found. For example, prefix "PB", invoice number "12" and suffix "A" give
        /// "PB-12-A".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvoiceFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                // The tokens are replaced one after another on the same string, so text put in by
                // an earlier step that contains a later token (INVOICENO, INVNO, SFX) is replaced
                // as well.
                strInvoiceFormat = strInvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());
                strInvoiceFormat = strInvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());

                txtStrInvNo.Text = strInvoiceFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keys for the item discount box by what the text already holds. Codes 48 to 57
        /// are digits, 8 is backspace, 46 is '.', 61 is '=' and 37 is '%'. With no marker yet,
        /// digits, backspace, '.', '=' and '%' are accepted.
        /// </summary>
        private void txtItemDecPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' is present a second '.' is refused, but '=' and '%' are still accepted.
            // This branch is checked first, so "5." can go on to "5.%".
            if (txtItemDecPer.Text.Contains("."))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 61 && e.KeyChar != 37)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else if (txtItemDecPer.Text.Contains("="))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else if (txtItemDecPer.Text.Contains("%"))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }

            else
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;

            }


        }

        private void txtMRP_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtMRP, e);
        }

        /// <summary>
        /// Works out the two-stage discount from the MRP. First the item discount is applied to the
        /// MRP, giving txtItemdesc and txtRate1. Then the second discount is applied to that rate,
        /// giving txtDiscAmt and the cost in txtRate. A value with '%' or a bare number is a
        /// percentage, and one with '=' is a fixed amount. For example, MRP 1000 with item "10"
        /// gives 100 and 900; discount "=50" then gives 50 and a cost of 850.
        /// </summary>
        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double MrpRate = 0;
                double ItemDiscRs = 0;
                double ItemFixes = 0;
                double ItemRate = 0;

                double DiscountRs = 0;
                double DiscPer = 0;
                double DiscFix = 0;
                double CostPrice = 0;

                if (txtMRP.Text.ToString().Trim() != "")
                {
                    // double.Parse uses the current culture and throws on non-numeric text, which
                    // the catch reports.
                    MrpRate = double.Parse(txtMRP.Text.ToString());
                }

                if (txtItemDecPer.Text.ToString().Trim() != "")
                {
                    // '%' is tested before '='. For text holding both, only the '%' is stripped,
                    // and parsing the remaining '=' throws into the catch.
                    if (txtItemDecPer.Text.Contains("%"))
                    {
                        string ItemPer = txtItemDecPer.Text.ToString();
                        ItemPer = ItemPer.Replace("%", string.Empty);
                        if (ItemPer.Trim().Length > 0)
                        {
                            ItemRate = double.Parse(ItemPer.ToString());
                            ItemDiscRs = (MrpRate * ItemRate) / 100;
                        }
                    }
                    else if (txtItemDecPer.Text.Contains("="))
                    {
                        string ItemPer = txtItemDecPer.Text.ToString();
                        ItemPer = ItemPer.Replace("=", string.Empty);
                        if (ItemPer.Trim().Length > 0)
                        {
                            ItemDiscRs = double.Parse(ItemPer.ToString());

                        }
                    }

                    else
                    {
                        ItemRate = double.Parse(txtItemDecPer.Text.ToString());
                        ItemDiscRs = (MrpRate * ItemRate) / 100;
                    }
                }
                // An empty item discount box shows "0" here and leaves txtRate1 equal to the MRP.
                txtItemdesc.Text = ItemDiscRs.ToString();


                ItemFixes = MrpRate - ItemDiscRs;
                txtRate1.Text = ItemFixes.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string ItemPer = txtDiscper.Text.ToString();
                        ItemPer = ItemPer.Replace("%", string.Empty);
                        if (ItemPer.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(ItemPer.ToString());
                            // The percentage is taken of the rate after the item discount, not of
                            // the MRP, so 10% and 10% on 1000 give 900 and then 810.
                            DiscountRs = (ItemFixes * DiscPer) / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string ItemPer = txtDiscper.Text.ToString();
                        ItemPer = ItemPer.Replace("=", string.Empty);
                        if (ItemPer.Trim().Length > 0)
                        {
                            DiscountRs = double.Parse(ItemPer.ToString());
                        }

                    }
                    else
                    {
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscountRs = (ItemFixes * DiscPer) / 100;
                    }
                }
                // This writes the control whose TextChanged runs this handler. The second pass
                // works out the same text, so no further event is raised.
                txtDiscAmt.Text = DiscountRs.ToString();


                CostPrice = ItemFixes - DiscountRs;
                txtRate.Text = CostPrice.ToString();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the MDI.frmList picker for keyword group 12 on any key press in the transport box.
        /// A letter key (key codes 65 to 90, Keys.A to Keys.Z) becomes the picker's starting text,
        /// and any other key starts it empty. The chosen item's text is copied into the box and
        /// focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frmKeyword = new MDI.frmList();

                frmKeyword.strKeyCode = "Transport";
                frmKeyword.Text = "Transport";
                frmKeyword.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyword.InputText = e.KeyCode.ToString();
                }
                // This test covers the same range as the one above and always decides the final
                // InputText, either the letter or "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmKeyword.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmKeyword.InputText = "";
                }
                List<Keyword> ObjKeywordList = new List<Keyword>();
                ObjKeywordList = Program.ObjKeywordDL.FillList(frmKeyword.intKeyNo);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    // Each keyword becomes an AmisysItem made from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo.
                    ObjAmisysItemList.Add(new AmisysItem(ObjKeywordList[i].KeyValue__Z_KeyValue, ObjKeywordList[i].GrpNo__Z_GrpNo));
                }
                frmKeyword.Myitems = ObjAmisysItemList;
                // The picker is placed relative to the gbWork group box and the transport box,
                // with a fixed 320 by 350 size.
                frmKeyword.X_Axis = gbWork.Location.X + 115;
                frmKeyword.Y_Axis = txtTransport.Location.Y - 5;
                frmKeyword.W_Width = 320;
                frmKeyword.H_Height = 350;

                if (e.KeyCode == Keys.Return) frmKeyword.EnterKeyPressed = true; else frmKeyword.EnterKeyPressed = false;
                frmKeyword.ShowDialog();
                // SelItem is read before Dispose. If it is null, reading myitem.Text throws, and
                // the catch reports it without sending the Tab.
                AmisysItem myitem = frmKeyword.SelItem;
                frmKeyword.Dispose();
                txtTransport.Text = myitem.Text;

                SendKeys.Send("{TAB}");
            }
         
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Registration type changes rerun the form-level GST logic first and then the per-row grid
        /// amounts.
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
        /// Recomputes GST for every "I" row from the net amount in column 45. The columns are 46
        /// and 47 for CGST, 48 and 49 for SGST, 50 and 51 for IGST, 52 for the GST total and 55 for
        /// net plus GST. For example, net 1000 with CGST 2.5 and SGST 2.5 gives 25, 25, 0, a total
        /// of 50 and 1050.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                // Rows without "I" in column 10, including an empty new row, are skipped. A null
                // column 45 throws into the catch, which stops the loop, and rows already updated
                // keep their new values.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {

                        double NetAmt = 0;

                        double CGSTPer = 0;
                        double SGSTPer = 0;
                        double IGSTPer = 0;
                        double CGSTAmt = 0;
                        double SGSTAmt = 0;
                        double IGSTAmt = 0;
                        double GSTTotal = 0;


                        NetAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        // Only the exact text "UnRegistered", with reverse charge off, zeroes all
                        // three taxes, making column 55 equal the net amount. Every other case
                        // uses the row's percentages.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                          

                            dataGridView1[47, i].Value = CGSTAmt.ToString();
                            dataGridView1[49, i].Value = SGSTAmt.ToString();
                            dataGridView1[51, i].Value = IGSTAmt.ToString();
                            GSTTotal = CGSTAmt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, i].Value = GSTTotal.ToString();
                            GSTTotal = NetAmt + GSTTotal;
                            dataGridView1[55, i].Value = GSTTotal.ToString();

                        }
                        else
                        {
                            //GST calulate in datagridview with amount

                            
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                CGSTPer = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            CGSTAmt = (NetAmt * CGSTPer) / 100;
                            // Each tax is rounded to 2 places away from zero before it is summed.
                            // For example, net 5 at 2.5% is 0.125, which becomes 0.13 here, where
                            // round-half-to-even would give 0.12.
                            CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = CGSTAmt.ToString();



                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                SGSTPer = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                           
                            SGSTAmt = (NetAmt * SGSTPer) / 100;
                            SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = SGSTAmt.ToString();


                            // An empty percentage cell counts as 0, so that tax becomes 0 for the
                            // row; the IGST percentage is handled the same way as CGST and SGST
                            // above.
                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                IGSTPer = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                          
                            IGSTAmt = (NetAmt * IGSTPer) / 100;
                            IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = IGSTAmt.ToString();

                            GSTTotal = CGSTAmt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, i].Value = GSTTotal.ToString();
                            GSTTotal = NetAmt + GSTTotal;
                            dataGridView1[55, i].Value = GSTTotal.ToString();
                        }
                           
                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label42_Click(object sender, EventArgs e)
        {

        }

    }
}
