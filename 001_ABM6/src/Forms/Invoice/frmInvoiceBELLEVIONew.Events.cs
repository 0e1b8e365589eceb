using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account.Defination;
using Weldano;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;


using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew : Form
    {
        /// <summary>
        /// Copies the invoice date into the challan, LR and order date pickers whenever it changes,
        /// so editing the main date overwrites any separate dates entered in those pickers before.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                // The error line has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is stored in the form's LogMessage field, shown to the user and
                // then written to the exception log, and the same pattern repeats in the catch
                // blocks below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key filtering is delegated to KeyPressValidation, which receives the text box by
                // reference together with the event arguments.
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        private void frmInvoiceBELLEVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On close, resets the globally selected customer, item, supplier and agent ids to 0,
            // re-enables the parent window's menu strip and tool strip, and stores a newly
            // constructed form object in Program.frmZInvoiceNew.
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            ((MDI.mdi1ABM6)MdiParent).Controls["menuStrip"].Enabled = true;
            ((MDI.mdi1ABM6)MdiParent).Controls["toolStrip1"].Enabled = true;
            // A form closed modelessly with Close is disposed afterwards, so the reference kept
            // here is a new instance that has not been shown yet.
            Program.frmZInvoiceNew = new frmInvoiceBELLEVIONew();
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        private void txtBarCode_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            // An empty barcode skips the lookup and leaves focus wherever the user moved it.
            if (txtBarCode.Text != "")
            {
                DataTable dt = new DataTable();
                
                    // Read_ItemFromBarcode fills dt, and only its first row is used, so when
                    // several rows come back the first one wins. Its IM_ItemId must hold integer
                    // text for int.Parse.
                    Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(),ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                        alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                        // A match selects the item in alstItem by id and name and moves the cursor
                        // to the quantity box. No match sends the user to the item list to pick by
                        // hand.
                        txtPcs.Focus();
                    }
                    else
                    {
                        alstItem.Focus();
                    
                }
            }
        }

        /// <summary>
        /// Recomputes the discount amount as a percentage of txtNetAmt whenever the percentage
        /// changes. For example, a net amount of 1000 with 5 percent gives 1000 * 5 / 100 = 50,
        /// which is rounded to two decimals and written to txtDiscAmt.
        /// </summary>
        private void txtDiscper_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Double bNetAmt = 0.00;
                Double bDiscper = 0.00;
                Double bval;
                if (txtNetAmt.Text != "")
                {
                    bNetAmt = Convert.ToDouble(txtNetAmt.Text.ToString());
                }
                if (txtDiscper.Text != "")
                {
                    if (txtDiscper.Text == ".")
                    {
                        bDiscper = 0.00;
                    }
                    else
                    {
                        bDiscper = Convert.ToDouble(txtDiscper.Text.ToString());
                    }
                }
                // Both values must be positive, so a zero or negative net amount or percentage
                // writes 0 to txtDiscAmt. The single & evaluates both comparisons, which changes
                // nothing here since neither has side effects.
                if (bNetAmt > 0 & bDiscper > 0)
                {
                    bval = bNetAmt * bDiscper / 100;
                    bval = Math.Round(bval, 2);
                }
                else
                {
                    bval = 0.00;
                }
                 
                txtDiscAmt.Text = bval.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On a parse failure such as "1.2.3", the message is shown and the percentage box
                // is reset to "0". With this handler attached to that box, the reset runs it again
                // and yields a zero discount.
                txtDiscper.Text = "0";
            }
        }

        private void label34_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the discount amount, typed or computed, recalculates the final invoice
        /// amount.
        /// </summary>
        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Set_GrandTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The parsed value is discarded, because the conversion only tests that the text
                // is a number. Anything else, including an empty box, jumps to the catch, which
                // resets the text to "0".
                Double bNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                Calculate();
            }
            catch (Exception)
            {
                // Resetting to "0" changes Text again; with this handler attached, it then parses
                // "0" and runs Calculate.
                txtRateNetAmt.Text = "0";
            }
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This box uses the same check-by-conversion as the rate box: a quantity that does
                // not parse is replaced by "0", and Calculate then turns a zero quantity into "1".
                Double xPcs = Convert.ToDouble(txtPcs.Text.ToString());
                Calculate();
            }
            catch (Exception)
            {
                txtPcs.Text = "0";
            }
        }

        public void Set_Total()
        {
            try
            {
                Double bPcs = 0.00;
                Double bRateNetAmt = 0.00;
                Double bTotal = 0.00;
                if (txtPcs.Text != "")
                {
                    bPcs = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtRateNetAmt.Text != "")
                {
                    bRateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                }

                  bTotal = bPcs * bRateNetAmt;
                  bTotal = Math.Round(bTotal, 2);
                  txtTotal1.Text = bTotal.ToString();
                  Set_GrandTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Subtracts the discount amount from txtNetAmt and writes the result, rounded to two
        /// decimals, to txtNetAt; for example, a net of 1150 with a 57.5 discount gives 1092.5. An
        /// empty or "." discount counts as 0, so the net amount passes through unchanged.
        /// </summary>
        public void Set_GrandTotal()
        {
            try
            {
                Double bNetAmt = 0.00;
                Double bDiscAmt = 0.00;
                Double bNetInvoiceAmt;
                if (txtNetAmt.Text != "")
                {
                    bNetAmt = Convert.ToDouble(txtNetAmt.Text.ToString());
                }
                if (txtDiscAmt.Text != "")
                {
                    if (txtDiscAmt.Text == ".")
                    {
                        bDiscAmt = 0.00;
                    }
                    else
                    {
                        bDiscAmt = Convert.ToDouble(txtDiscAmt.Text.ToString());
                    }
                }
                
                // No lower bound is applied, so a discount larger than the net amount produces a
                // negative invoice amount.
                bNetInvoiceAmt = bNetAmt - bDiscAmt;

                bNetInvoiceAmt = Math.Round(bNetInvoiceAmt, 2);
                 
                txtNetAt.Text = bNetInvoiceAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure both inputs are set to "0". Through their own TextChanged handlers,
                // if attached, this recalculates the discount and the grand total from zero.
                txtNetAmt.Text = "0";
                txtDiscAmt.Text = "0";
            }
        }

        private void txtMrp_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only validates the text of cmbMRP: a value that does not parse as a number is
                // replaced by "0", and nothing is computed from it.
                Double bActualRate = Convert.ToDouble(cmbMRP.Text.ToString());
            }
            catch (Exception)
            {
                cmbMRP.Text = "0";
            }
        }

        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the same key filter as the other numeric boxes, passing the discount percentage
            // box by reference.
            KeyPressValidation(ref txtDiscper, e);
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtTotal1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The conversion again only guards the text, and any valid line total recomputes
                // VAT, additional tax and the net amount.
                double gb = Convert.ToDouble(txtTotal1.Text.ToString());
                CalculateTransactionAmt();
            }
            catch (Exception)
            {
                txtTotal1.Text = "0";
            }
        }

        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets the additional tax percentage from the VAT percentage by exact text match:
                // "12.5", "15" and "22.5" give "2.5", "4" gives "1", and anything else, such as
                // "12.50" or "5", clears the box. Clearing it makes txtAddTaxper_TextChanged, if
                // attached, fail to convert the empty text and reset that box to "0".
                double gb = Convert.ToDouble(txtVatPer.Text.ToString());
                if (txtVatPer.Text == "12.5")
                {
                    txtAddTaxper.Text = "2.5";
                }
               else if (txtVatPer.Text == "15")
                {
                    txtAddTaxper.Text = "2.5";
                }
                else if (txtVatPer.Text == "22.5")
                {
                    txtAddTaxper.Text = "2.5";
                }
                else if (txtVatPer.Text == "4")
                {
                    txtAddTaxper.Text = "1";
                }
                else
                {
                    txtAddTaxper.Text = ""; 
                }
               
                // Calculate recomputes the pre-tax rate and the line total from the new
                // percentages, and CalculateTransactionAmt then recomputes the tax amounts and the
                // net amount from that line total.
                Calculate();
                CalculateTransactionAmt();

            }
            catch (Exception)
            {
                // A VAT text that does not parse, such as the empty text left after the user
                // deletes it, is replaced by "0".
                txtVatPer.Text = "0";
            }
        }
        /// <summary>
        /// Computes VAT and additional tax as percentages of txtTotal1, writes both amounts, and
        /// writes the net amount txtNetAmt = total + VAT + tax. With a total of 200, 12.5 percent
        /// VAT and 2.5 percent additional tax, the amounts are 25 and 5 and the net is 230. Nothing
        /// is written while txtTotal1 is empty.
        /// </summary>
        public void CalculateTransactionAmt()
        {
            try
            {
                // The RoundOff entry in the Common section of the company INI file decides whether
                // amounts are also rounded to whole numbers. It defaults to "F", and only the
                // exact value "T" turns the rounding on.
                string flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                Double bVatPer = 0.00;
                Double bVat = 0.00;
                Double bTaxper = 0.00;
                Double bTax = 0.00;
                Double bTotal = 0.00;
                if (txtTotal1.Text.Length > 0)
                {
                    bTotal = double.Parse(txtTotal1.Text.ToString());

                    if (txtVatPer.Text != "")
                    {
                        if (txtVatPer.Text == ".")
                        {
                            bVatPer = 0.00;
                        }
                        else
                        {
                            bVatPer = Convert.ToDouble(txtVatPer.Text.ToString());
                        }
                    }
                    if (txtAddTaxper.Text != "")
                    {
                        if (txtAddTaxper.Text == ".")
                        {
                            bTaxper = 0.00;
                        }
                        else
                        {
                            bTaxper = Convert.ToDouble(txtAddTaxper.Text.ToString());
                        }
                    }
                    // A zero or negative percentage clears the amount box instead of writing 0,
                    // and that tax then adds 0 to the net amount.
                    if (bVatPer > 0)
                    {
                        if (bTotal > 0)
                        {
                            bVat = bTotal * bVatPer/100;
                        }
                        bVat = Math.Round(bVat, 2);
                        if (flag == "T")
                        {
                            // Math.Round without a digit count rounds to the nearest whole number
                            // and sends midpoints to the even neighbour, so 15.43 becomes 15, 12.5
                            // becomes 12 and 13.5 becomes 14.
                            bVat = Math.Round(bVat);
                        }
                        txtVatAmt.Text = bVat.ToString();
                    }
                    else
                    {
                        txtVatAmt.Text = "";
                    }
                    if (bTaxper > 0)
                    {
                        if (bTotal > 0)
                        {
                            bTax = bTotal * bTaxper/100;
                        }
                        bTax = Math.Round(bTax, 2);
                        if (flag == "T")
                        {
                            bTax = Math.Round(bTax);
                        }
                        txtAddTaxAmt.Text = bTax.ToString();
                    }
                    else
                    {
                        txtAddTaxAmt.Text = "";
                    }
                    // The sum is rounded again after adding. With rounding on and a total of
                    // 123.45 at 12.5 and 2.5 percent, VAT 15.43 becomes 15 and tax 3.09 becomes 3,
                    // so the net of 141.45 becomes 141.
                    Double bNetAmt = bTotal + bVat + bTax;
                    bNetAmt = Math.Round(bNetAmt, 2);
                    if (flag == "T")
                    {
                        bNetAmt = Math.Round(bNetAmt);
                    }
                    // Writing txtNetAmt drives txtNetAmt_TextChanged, if attached, which
                    // recomputes the discount and the final invoice amount.
                    txtNetAmt.Text = bNetAmt.ToString();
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
        /// Loads the tax types returned by ReadAllTaxType_DataTable with argument 0 into
        /// cmbtaxtype, showing z_taxtype with Z_Id as the value, then sets the combo text from its
        /// first item. An empty result leaves the combo as it was.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType oVATtype = new TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();

               

                oVATtype.ReadAllTaxType_DataTable(ref dt, 0);
                if (dt.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource, so the binding uses
                    // these columns from the start.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Loads the invoice types for the currently selected tax type id into cmbInvType.
        /// cmbtaxtype must already have a selected value, since calling ToString on a null
        /// SelectedValue throws and the catch reports it.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int taxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType objInv = new InvoiceType(Program.MyCmp2);
                objInv.Read_InvoiceType_DataTable(taxId,ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// Fills the sales account combo from the sales group, using the given tax type and invoice
        /// type ids and the fixed arguments 0L and "SR", then picks a default entry. For the
        /// "TaxFree" tax type it selects Program.oGlobal.SalesAcc when that id is positive; for any
        /// other tax type it selects the first row.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable dt = new DataTable();
                int SalesId;
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0L, "SR", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // SalesId stays 0, so the non-TaxFree branch always selects index 0. If the query
                // returned nothing and the combo has no earlier rows, setting index 0 throws and
                // the catch reports it.
                SalesId = 0;
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                }
                else
                {
                    cmbSales.SelectedIndex = SalesId;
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
        /// Changing the tax type reloads the invoice types, which starts the cascade through the
        /// invoice type, sales account and tax account combos.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxper, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the selected tax type id and invoice type id as ints and reloads the sales
        /// accounts for them, so both combos must already hold a selected value.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
            int SalesId1 = int.Parse(cmbtaxtype.SelectedValue.ToString());
            Int32 SalesId2 = int.Parse(cmbInvType.SelectedValue.ToString());

            fill_comboSales1(SalesId1, SalesId2); Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Refreshes the invoice number through Get_InvNo, then reloads the first tax account list
        /// from the AD_TaxTypeId and AD_TaxPer values on the selected sales account row. The VAT
        /// type code passed on is "O" only when the tax type text is exactly "VAT", and "-"
        /// otherwise.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
            Get_InvNo();
            // SelectedItem is a DataRowView because cmbSales is bound to a DataTable in
            // fill_comboSales1. A null selection makes the Row access throw.
            DataRowView ROWitem = (DataRowView)cmbSales.SelectedItem;
            DataRow ROWITEM = ROWitem.Row;
            int TaxTypeId = int.Parse(ROWITEM["AD_TaxTypeId"].ToString());
            Double per = double.Parse(ROWITEM["AD_TaxPer"].ToString());
            string VatType;
            if (cmbtaxtype.Text == "VAT")
            {
                VatType = "O";
            }
            else
            {
                VatType = "-";
            }
            Fill_CmbTax1_1(TaxTypeId, per, VatType);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Loads the tax accounts for the given tax type, percentage and VAT type into cmbTax1. For
        /// "TaxFree" the query result is discarded and replaced by a single placeholder row shown
        /// as "---" with id "0"; for other tax types an empty result leaves the previous list in
        /// place.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, Double Per, string VatType)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref dt);

                // Tax-Free Need To show ---
                if (cmbtaxtype.Text == "TaxFree")
                {
                    // The placeholder reuses the returned table, so it depends on that table
                    // having AM_AccName and AM_AccId columns even when it has no rows. Missing
                    // columns make the row assignments throw into the catch.
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = dt;
                }
                else
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = dt;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the second tax account list into cmbTax2 and selects its first entry. Only the
        /// "VAT" tax type shows the accounts from ReadTax2Acc_DataTable; any other tax type gets
        /// the single "---" placeholder with id "0", built the same way as in Fill_CmbTax1_1.
        /// </summary>
        public void Fill_CmbTax2_2(long TaxTypeId, string VatType)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref dt);

                if (cmbtaxtype.Text == "VAT")
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = dt;
                    }
                }
                else
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = dt;

                }

                // The count check skips setting the text when the VAT query returned no rows, in
                // which case cmbTax2 keeps whatever it was bound to before.
                if (dt.Rows.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }




                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the id of the selected first tax account, as an int, to Fill_CmbTax2_2 with the
        /// fixed VAT type "O"; for the TaxFree placeholder that id is 0. The local is named
        /// TaxTypeId, but its value is the AM_AccId value member bound in Fill_CmbTax1_1.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
            int TaxTypeId = 0;

            DataRowView ROWitem = (DataRowView)cmbTax1.SelectedItem;
            DataRow ROWITEM = ROWitem.Row;

            TaxTypeId = int.Parse(cmbTax1.SelectedValue.ToString());
                string Vattype = "O";
                Fill_CmbTax2_2(TaxTypeId, Vattype);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Writes start and end log lines, with the selected DataRowView read between them.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
            DataRowView ROWitem = (DataRowView)cmbTax2.SelectedItem;
            DataRow ROWITEM = ROWitem.Row;

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Recomputes the discount amount from the percentage whenever the net amount changes, then
        /// the final invoice amount. For example, a net of 230 at 10 percent gives a discount of 23
        /// and an invoice amount of 207.
        /// </summary>
        private void txtNetAmt_TextChanged(object sender, EventArgs e)
        {
            Double bNetAmt = 0.00;
            Double bDiscper = 0.00;
            Double bval;
            if (txtNetAmt.Text != "")
            {
                bNetAmt = Convert.ToDouble(txtNetAmt.Text.ToString());
            }
            // An empty box or a lone "." counts as 0 percent, which makes the discount 0.
            if (txtDiscper.Text != "" && txtDiscper.Text != ".")
            {
                bDiscper = Convert.ToDouble(txtDiscper.Text.ToString());
                
            }
            if (bNetAmt > 0 & bDiscper > 0)
            {
                bval = bNetAmt * bDiscper / 100;
                bval = Math.Round(bval, 2);
            }
           else
            {
                bval = 0.00;
            }

            txtDiscAmt.Text = bval.ToString();
            // Set_GrandTotal runs here even when txtDiscAmt keeps the same text, a case in which
            // setting Text raises no TextChanged. When the text does change,
            // txtDiscAmt_TextChanged, if attached, runs it a second time with the same result.
            Set_GrandTotal();
        }

        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A new additional tax percentage recomputes the pre-tax rate and the line total,
                // then the tax and net amounts. A text that fails to parse is replaced by "0".
                double gb = Convert.ToDouble(txtAddTaxper.Text.ToString());
                Calculate();
                CalculateTransactionAmt();
            }
            catch (Exception)
            {
                txtAddTaxper.Text = "0";
            }
        }

        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            // After the customer field, focus moves according to FocusFlag in the SalesInvoiceNew
            // section of the company INI file: "B" goes to the barcode box, "I" goes to the item
            // list, and any other value, including the default "G", goes to cmbGroup.
            string FocusF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "FocusFlag", "G");
            if (FocusF == "B")
            {
                txtBarCode.Focus();
            }
            else if (FocusF == "I")
            {
                alstItem.Focus();
            }
            else
            {
                cmbGroup.Focus();
            }
        }

        /// <summary>
        /// Locks the whole grid on each cell entry and unlocks it only for editable cells. Column
        /// 34 is editable on rows other than the last whose column 10 is not "I", while columns 9,
        /// 11, 12, 16, 18 and 21 are editable only on rows whose column 10 is "I". On such a row
        /// those six cells get a light pink selection colour and the entered cell gets light sea
        /// green.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // rowcount - 1 is the index of the last row, which is kept out of editing for
                // column 34.
                int rowcount = dataGridView1.Rows.Count;
                int indx = e.ColumnIndex;
                int indx1 = e.RowIndex;
                dataGridView1.ReadOnly = true;
                // A null in column 10 of the entered row makes Value.ToString() throw, and the
                // catch reports it.
                if (indx == 34 && indx1 != rowcount - 1 && dataGridView1[10, indx1].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {

                    if ((indx == 9 || indx == 11 || indx == 12 || indx == 16 || indx == 18 || indx == 21) && dataGridView1[10, indx1].Value.ToString() == "I")
                    {
                        dataGridView1[9, indx1].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[11, indx1].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[12, indx1].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[21, indx1].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[16, indx1].Style.SelectionBackColor = Color.LightPink;
                        dataGridView1[18, indx1].Style.SelectionBackColor = Color.LightPink;

                        dataGridView1[indx, indx1].Style.SelectionBackColor = Color.LightSeaGreen;
                        dataGridView1.ReadOnly = false;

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
        public void ItemTransaction_GridCalucation()
        {
            try
            {
            }
            catch (Exception)
            {
               
            }

        }

        /// <summary>
        /// Splits the tax-inclusive rate in txtRateNetAmt into a pre-tax rate by dividing it by 1 +
        /// VAT/100 + additional tax/100, writes that to txtRate, and writes rate times quantity to
        /// txtTotal1. For example, 115 at 12.5 and 2.5 percent gives 115 / 1.15 = 100, and 2 pieces
        /// give 200. Empty or "." inputs count as 0.
        /// </summary>
        public void Calculate()
        {
            try
            {
                string flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                Double bVatPer = 0.00;
                Double bTaxper = 0.00;
                Double totalbeforeTax = 0.00;
                Double bRatemod = 0.00;
                Double pcs = 0.00;
                Double bvatper = 0.00;
                Double baddtaxper = 0.00;
                Double bTaxValue = 0.00;


                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        bRatemod = 0.00;
                    }
                    else
                    {
                        bRatemod = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }

                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        pcs = 0.00;
                    }
                    else
                    {
                        pcs = Convert.ToDouble(txtPcs.Text.ToString());
                    }
                }
                // A quantity of 0, whether from an empty box, "." or "0", is forced to 1 both in
                // the box and in the calculation, so a zero quantity is never multiplied in.
                if (pcs == 0)
                {
                    txtPcs.Text = "1";
                    pcs = 1;
                }

                if (txtVatPer.Text != "")
                {
                    if (txtVatPer.Text == ".")
                    {
                        bVatPer = 0.00;
                    }
                    else
                    {
                        bVatPer = Convert.ToDouble(txtVatPer.Text.ToString());
                    }
                }
                if (txtAddTaxper.Text != "")
                {
                    if (txtAddTaxper.Text == ".")
                    {
                        bTaxper = 0.00;
                    }
                    else
                    {
                        bTaxper = Convert.ToDouble(txtAddTaxper.Text.ToString());
                    }
                }

                bvatper = bVatPer / 100;
                baddtaxper = bTaxper / 100;

                bTaxValue = bvatper + baddtaxper + 1;
               
               

                totalbeforeTax = bRatemod / bTaxValue;
                

                if (bRatemod > 0)
                {
                    // These two boxes first receive the percentages as fractions, such as 0.04 for
                    // 4 percent. When the rate is positive, the CalculateTransactionAmt call below
                    // overwrites them with amounts worked out from the line total.
                    txtVatAmt.Text = Math.Round(bvatper, 2).ToString();
                    txtAddTaxAmt.Text = Math.Round(baddtaxper,2).ToString();
                }

                // With a zero rate, txtRate and txtTotal1 both become 0 and no tax amounts are
                // recalculated.
                txtRate.Text = Math.Round(totalbeforeTax, 2).ToString();

                txtTotal1.Text = Math.Round(totalbeforeTax * pcs,2).ToString();
                if (bRatemod > 0)
                {
                    CalculateTransactionAmt();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        /// <summary>
        /// After a Yes confirmation, saves the layout of each grid column from index 3 onward into
        /// the SalesInvoiceNew section of the company INI file, one entry per column keyed by its
        /// display position, so columns 0 to 2 are not saved. Each value holds, comma-separated,
        /// the data property name, the header text, the visibility as "T" or "F", the width, the
        /// grid-wide header alignment code and the column's own cell alignment code.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult afd = MessageBox.Show("Are you sure want to reorder columns ?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (afd == DialogResult.Yes)
            {
            }
            else if (afd == DialogResult.No)
            {
                return;
            }
            for (int i = 3; i < dataGridView1.Columns.Count; i++)
            {
                string vname = "";
                string dbvalue = "";
                string DataPropertyName = dataGridView1.Columns[i].DataPropertyName.ToString();
                dbvalue = dbvalue + DataPropertyName + ",";

                string Name = dataGridView1.Columns[i].HeaderText.ToString();
                dbvalue = dbvalue + Name + ",";

                string visb = dataGridView1.Columns[i].Visible.ToString();
                if (visb == "True")
                {
                    visb = "T";
                }
                else
                {
                    visb = "F";

                }
                string wd;
                // The header alignment is read from the grid's shared
                // ColumnHeadersDefaultCellStyle, so every saved entry carries the same header
                // code.
                string hdr_allign = dataGridView1.ColumnHeadersDefaultCellStyle.Alignment.ToString();
                string hdr_algn = dataGridView1.Columns[i].DefaultCellStyle.Alignment.ToString();

                dbvalue = dbvalue + visb + ",";
                wd = dataGridView1.Columns[i].Width.ToString();
                dbvalue = dbvalue + wd + ",";

                // Alignments map to codes as follows: MiddleLeft is "1", MiddleCenter is "2",
                // MiddleRight is "3", and any other value, such as NotSet or a top or bottom
                // alignment, is "0".
                if (hdr_allign == "MiddleLeft")
                {
                    hdr_allign = "1";
                }
                else if (hdr_allign == "MiddleCenter")
                {
                    hdr_allign = "2";
                }
                else if (hdr_allign == "MiddleRight")
                {
                    hdr_allign = "3";
                }
                else
                {
                    hdr_allign = "0";
                }
                dbvalue = dbvalue + hdr_allign + ",";
                if (hdr_algn == "MiddleLeft")
                {
                    hdr_algn = "1";
                }
                else if (hdr_algn == "MiddleCenter")
                {
                    hdr_algn = "2";
                }
                else if (hdr_algn == "MiddleRight")
                {
                    hdr_algn = "3";
                }
                else
                {
                    hdr_algn = "0";
                }
                dbvalue = dbvalue + hdr_algn;

                int indx = dataGridView1.Columns[i].DisplayIndex;

                

                // The key uses the DisplayIndex padded to two digits. For example, a visible
                // column at DisplayIndex 7, 100 pixels wide, with left headers and right-aligned
                // cells writes C07_Name=<property>,<header>,T,100,1,3.
                vname = "C" + indx.ToString("00") + "_Name";

                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceNew", vname, dbvalue);
                
            }
            MessageBox.Show("Successfully reorder column ");
        }

        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   start.");
            // Re-runs the item selection handler only when an item is already chosen, that is,
            // when alstItem.SelId is positive.
            if (alstItem.SelId > 0)
            {
                alstItem_SelIndexChanged();
            }
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
       }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }

        /// <summary>
        /// After a value is committed in one of the numeric columns 9, 11, 12, 16, 18 or 21, it is
        /// replaced by "0.00" when countofrepeatedchar finds more than one '.' in it or when it is
        /// only "." For example, "1.2.3" becomes "0.00" while "1.5" stays.
        /// </summary>
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            int pointCount = 0;
            int indx = e.ColumnIndex;
            if (indx == 9 || indx == 11 || indx == 12 || indx == 16 || indx == 18 || indx == 21)
            {
                string cellValue = "";
                // Null or empty cells skip the count, which leaves pointCount at 0 and cellValue
                // empty, so those cells are left unchanged.
                if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null && dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString() != "")
                {
                    pointCount = 0;
                    cellValue = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    pointCount = countofrepeatedchar(cellValue, '.');
                }
                if (pointCount > 1)
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].Value = "0.00";
                }
                else if (cellValue == ".")
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].Value = "0.00";
                }
            }
        }

        private void cmbratelist_Leave(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Asks before closing only when the CloseWindowProbing entry in the Common INI section is
        /// "T", its default, and SaveFlag is not "Edit"; otherwise the form closes without a
        /// prompt. HideAllForm is set to "F" first and becomes "T" only when the user refuses the
        /// close.
        /// </summary>
        private void frmInvoiceBELLEVIONew_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.oGlobal.HideAllForm = "F";
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
            {
                if (SaveFlag != "Edit")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Yes lets the close go ahead. Only No cancels it, sets HideAllForm to "T" and
                    // logs the choice.
                    if (dr != DialogResult.No)
                    {
                        return;
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to Close The From.");
                    Program.oGlobal.HideAllForm = "T";
                    // Setting e.Cancel to true keeps the form open, and base.OnClosing is then
                    // called with the same arguments.
                    e.Cancel = true;
                    base.OnClosing(e);
                }
                else
                {
                }
            }
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

      
    }
}
