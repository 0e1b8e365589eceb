/*
 * Drives the running totals and data entry of a purchase invoice form through control event
 * handlers and a few shared helpers. A change to the gross total feeds CalculateTransactionAmt,
 * which writes VAT, additional tax and net amount. The net amount then drives the discount amount,
 * and Set_GrandTotal subtracts that discount to give the final figure. Focus moves between
 * controls according to a company INI setting, and the grid's column layout can be saved back to
 * that INI file. Every catch block builds the same error text in the shared LogMessage field,
 * shows it and writes it to the exception log.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM_6.Properties;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{ 
    public partial class frmPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Shared by every catch block in the form; it holds only the most recently built error
        /// text, which is shown to the user and then logged.
        /// </summary>
        private string LogMessage;
        private TextBox txtPcs;
        private ComboBox cmbGroup;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtBarCode;
        private TextBox txtMrp;
        private TextBox txtAddTaxper;
        private TextBox txtVatPer;
        private TextBox txtNetAt;
        private TextBox txtDiscAmt;
        private TextBox txtDiscper;
        private TextBox txtNetAmt;
        private TextBox txtTotal1;
        private TextBox txtAddTaxAmt;
        private TextBox txtVatAmt;
        private DataGridView dataGridView1;
        private System.ComponentModel.IContainer components;

        public void Set_GrandTotal()
        {
            try
            {
                // Empty boxes count as zero. A lone "." in the discount box, which is what the
                // user has typed before entering any digits, is also treated as zero.
                double NetAmt = 0, DiscAmt = 0, GrandTotal = 0;
                if (txtNetAmt.Text!= "")
                {
                    NetAmt = Convert.ToDouble(txtNetAmt.Text.ToString());
                }
                if (txtDiscAmt.Text != "")
                {
                    if (txtDiscAmt.Text==".")
                    {
                        DiscAmt = 0;
                    }
                    else
                    {
                     DiscAmt = Convert.ToDouble(txtDiscAmt.Text.ToString());
                    }

                }
                // For example, a net amount of 1150 and a discount of 115 give 1035. The result is
                // rounded to two decimals before it is shown in txtNetAt.
                GrandTotal = NetAmt - DiscAmt ;
                GrandTotal = Math.Round(GrandTotal, 2);              
                txtNetAt.Text = GrandTotal.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Resetting both inputs to "0" raises their TextChanged events, if they are wired
                // to this file's handlers, so the totals are recomputed from zero rather than left
                // stale.
                txtNetAmt.Text = "0";
                txtDiscAmt.Text = "0";
            }
        }

        /// <summary>
        /// Takes the discount amount as a percentage of txtTotal1 and writes it into txtDiscAmt,
        /// which then runs its own TextChanged handling. For example, a total of 1000 at 10 percent
        /// gives 100. If either value is zero or missing, the amount written is 0.
        /// </summary>
        private void txtDiscper_TextChanged(object sender, EventArgs e)
        {
            double Total = 0, TmpDiscP = 0, DiscAmt = 0;
            if (txtTotal1.Text != "")
            {
                Total = Convert.ToDouble(txtTotal1.Text.ToString());
            }
            if (txtDiscper.Text != "")
            {
                if (txtDiscper.Text == ".")
                {
                    TmpDiscP = 0;
                }
                else
                {
                    TmpDiscP = Convert.ToDouble(txtDiscper.Text.ToString());
                }
            }
            // A negative total or percentage also leaves the discount at 0.
            if (Total > 0 && TmpDiscP > 0)
            {
                DiscAmt = Total * TmpDiscP / 100;
                DiscAmt = Math.Round(DiscAmt, 2);
            }
            txtDiscAmt.Text = DiscAmt.ToString();

        }

        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        { 
            try
            {
                Set_GrandTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the discount from the net amount, not from txtTotal1, whenever the net amount
        /// changes. For example, a net of 1150 at 10 percent writes 115 to txtDiscAmt. It then
        /// refreshes the grand total directly, even though setting txtDiscAmt may already have done
        /// so through that box's handler.
        /// </summary>
        private void txtNetAmt_TextChanged(object sender, EventArgs e)
        {
            double NetAmt = 0, TmpDiscP = 0, DiscAmt = 0;
            if (txtNetAmt.Text!= "")
            {
                NetAmt = Convert.ToDouble(txtNetAmt.Text.ToString());
            }
            if (txtDiscper.Text != "" && txtDiscper.Text != ".")
            {
                TmpDiscP = Convert.ToDouble(txtDiscper.Text.ToString());
            }
            if (NetAmt > 0 && TmpDiscP > 0)
            {
                DiscAmt = NetAmt * TmpDiscP / 100;
                DiscAmt = Math.Round(DiscAmt, 2);
            }
            txtDiscAmt.Text = DiscAmt.ToString();
            Set_GrandTotal();
        }

        /// <summary>
        /// Does nothing when txtTotal1 is empty, so the tax and net boxes keep their earlier
        /// values. A gross total of "." or other non-numeric text makes double.Parse throw, which
        /// is reported by the catch block.
        /// </summary>
        public void CalculateTransactionAmt()
        {
            try
            {
                // A value of "T" turns on rounding to whole units for each tax and for the net
                // amount. Any other value, including the default "F", keeps two decimals.
                string RoundOff = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                double VATPercentage = 0, GrossAmount = 0, VATAmount = 0, AddTAXAmt = 0, AddTAxPercentage = 0;

                if (txtTotal1.Text.Length > 0)
                {
                    GrossAmount = double.Parse(txtTotal1.Text.ToString());

                    if (txtVatPer.Text != "")
                    {
                        if (txtVatPer.Text == ".")
                        {
                            VATPercentage = 0;
                        }
                        else
                        {
                            VATPercentage = Convert.ToDouble(txtVatPer.Text.ToString());
                        }
                    }


                    if (txtAddTaxper.Text != "")
                    {
                        if (txtAddTaxper.Text == ".")
                        {
                            AddTAxPercentage = 0;
                        }
                        else
                        {
                            AddTAxPercentage = Convert.ToDouble(txtAddTaxper.Text.ToString());
                        }
                    }


                    // A zero or missing percentage clears the amount box and leaves the amount at
                    // 0 in the net sum.
                    if (VATPercentage > 0)
                    {
                        if (GrossAmount > 0)
                        {
                            VATAmount = GrossAmount * VATPercentage / 100;
                        }

                        VATAmount = Math.Round(VATAmount, 2);

                        if (RoundOff == "T")
                        {
                            // AwayFromZero sends halves upward for positive amounts. For example,
                            // a gross of 100 at 12.5 percent gives 12.5, which becomes 13.
                            VATAmount = Math.Round(VATAmount, 0, MidpointRounding.AwayFromZero);
                        }

                        txtVatAmt.Text = VATAmount.ToString();
                    }
                    else
                    {
                        txtVatAmt.Text = "";
                    }


                    if (AddTAxPercentage > 0)
                    {
                        if (GrossAmount > 0)
                        {
                            AddTAXAmt = GrossAmount * AddTAxPercentage / 100;
                        }

                        AddTAXAmt = Math.Round(AddTAXAmt, 2);

                        if (RoundOff == "T")
                        {
                            AddTAXAmt = Math.Round(AddTAXAmt, 0, MidpointRounding.AwayFromZero);
                        }

                        txtAddTaxAmt.Text = AddTAXAmt.ToString();
                    }
                    else
                    {
                        txtAddTaxAmt.Text = "";
                    }

                    // Adds the already rounded tax amounts, not the raw ones. For example, with
                    // rounding on, a gross of 100, VAT at 12.5 percent and additional tax at 2.5
                    // percent give 100 + 13 + 3 = 116.
                    double NetAmount = GrossAmount + VATAmount + AddTAXAmt;

                    NetAmount = Math.Round(NetAmount, 2);
                    if (RoundOff == "T")
                    {
                        NetAmount = Math.Round(NetAmount, 0, MidpointRounding.AwayFromZero);
                    }

                    // Writing the net amount raises txtNetAmt's TextChanged event, which carries
                    // the calculation on to the discount and the grand total.
                    txtNetAmt.Text = NetAmount.ToString();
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
        /// Fills in the additional tax rate from a fixed table keyed on the exact VAT text. "12.5",
        /// "15" and "22.5" give "2.5", "4" gives "1", and anything else, such as "12.50", clears
        /// it.
        /// </summary>
        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {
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

            // Setting txtAddTaxper.Text above can itself raise that box's TextChanged event, so
            // these two calculations may run twice for one edit.
            Calculate();
            CalculateTransactionAmt();
        }

        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            Calculate();
            CalculateTransactionAmt();
        }

        /// <summary>
        /// Looks up the typed barcode and, on a match, selects that item in the item list and moves
        /// to the pieces box. If no item matches, focus goes to the item list so the item can be
        /// picked by hand. An empty barcode does nothing.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            if (txtBarCode.Text != "")
            {
                DataTable Item = new DataTable();
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref Item);
                if (Item.Rows.Count > 0)
                {
                    // Only the first row is used if several items share the barcode. int.Parse
                    // throws here if the item id is not an integer, and this handler has no catch.
                    this.alstItem.SelId = int.Parse(Item.Rows[0]["IM_ItemId"].ToString());
                    this.alstItem.SelText = Item.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();
                }
                else
                {
                    this.alstItem.Focus();
                }
            }
        }

        private void txtIPacking_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtDiscper, e);
        }
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtDiscAmt, e);
        }
        
        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtVatPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAddTaxper, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Leave(object sender, EventArgs e)
        {
            // The INI flag chooses where entry starts after the customer is picked. "B" goes to
            // the barcode box, "I" to the item list, and any other value, including the default
            // "G", goes to the group combo.
            string val = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "FocusFlag", "G");
            if (val == "B")
            {
                txtBarCode.Focus();
            }
            else if (val == "I")
            {
                alstItem.Focus();
            }
            else
            {
                cmbGroup.Focus();
            }
        }

        private void cmbGroup_Leave(object sender, EventArgs e)
        {
            alstItem.Focus();
        }

        private void txtTotal1_TextChanged(object sender, EventArgs e)
        {
            double Total1 = txtTotal1.Text != "" && txtTotal1.Text != "." ? System.Convert.ToDouble(txtTotal1.Text.ToString()) : 0;
            CalculateTransactionAmt();
        }

        private void txtOffer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the current layout of grid columns from index 3 onward to the company INI file,
        /// one key per column. Columns 0 to 2 are never written.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // A Yes/No box returns only Yes or No, so the No case is the only way out before the
            // loop.
            switch (MessageBox.Show("Are you sure want to reorder columns ?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
            {
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    return;
            }

            for (int i = 3; i < dataGridView1.Columns.Count; i++)
            {
                string KeyName = "";
                string KeyValue = "";
                string DataPropertyName = dataGridView1.Columns[i].DataPropertyName.ToString();
                KeyValue = KeyValue + DataPropertyName + ",";
                string HeaderText = dataGridView1.Columns[i].HeaderText.ToString();
                KeyValue = KeyValue + HeaderText + ",";
                string Visible = dataGridView1.Columns[i].Visible.ToString();
                if (Visible == "True")
                {
                    Visible = "T";
                }
                else
                {
                    Visible = "F";
                }
                KeyValue = KeyValue + Visible + ",";
                string Width = dataGridView1.Columns[i].Width.ToString();
                KeyValue = KeyValue + Width + ",";


                // This header alignment is the grid-wide default, so every saved column gets the
                // same header code.
                string HeaderAlignment = dataGridView1.ColumnHeadersDefaultCellStyle.Alignment.ToString();                
                string CellAlignment = dataGridView1.Columns[i].DefaultCellStyle.Alignment.ToString();

                // Alignments are stored as codes: MiddleLeft is 1, MiddleCenter is 2, MiddleRight
                // is 3, and any other alignment is 0.
                if (HeaderAlignment=="MiddleLeft")
                {
                    HeaderAlignment = "1";
                }
                else if (HeaderAlignment == "MiddleCenter")
                {
                    HeaderAlignment = "2";
                }
                else if (HeaderAlignment == "MiddleRight")
                {
                    HeaderAlignment = "3";
                }
                else
                {
                    HeaderAlignment = "0";
                }
                KeyValue = KeyValue + HeaderAlignment + ",";


                if (CellAlignment == "MiddleLeft")
                {
                    CellAlignment = "1";
                }
                else if (CellAlignment == "MiddleCenter")
                {
                    CellAlignment = "2";
                }
                else if (CellAlignment == "MiddleRight")
                {
                    CellAlignment = "3";
                }
                else
                {
                    CellAlignment = "0";
                }
                KeyValue = KeyValue + CellAlignment ;

                int DisplayIndex = dataGridView1.Columns[i].DisplayIndex;

                // The key is named by display position, not by column index. A column shown at
                // position 5 is written as "C05_Name" with a value such as "Rate,Rate,T,80,1,3".
                // Because display positions are unique within the grid, no two columns in one pass
                // write the same key.
                KeyName = "C" + DisplayIndex.ToString("00") + "_Name";                
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", KeyName, KeyValue);
            }
            MessageBox.Show("Successfully reorder column ");
        }

        private void txtMrp_KeyPress(object sender, KeyPressEventArgs e)  
        {        

            try
            {
                KeyPressValidation(ref this.txtMrp, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For the listed column indexes only, replaces a cell value that has more than one dot, or
        /// is just ".", with "0.00". For example, "1.2.3" becomes "0.00". Null and empty cells are
        /// left as they are, and values with one dot or none pass through unchanged.
        /// </summary>
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            int dotcount = 0;
            if (e.ColumnIndex == 9 || e.ColumnIndex == 11 || e.ColumnIndex == 12 || e.ColumnIndex == 16 || e.ColumnIndex == 19 || e.ColumnIndex == 21)
            {
                string value="";
                if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    if (dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString() != "") 
                    { 
                    dotcount = 0;
                    value = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    dotcount = countofrepeatedchar(value, '.');                    
                    }
                    if (dotcount > 1)
                    {
                        dataGridView1[e.ColumnIndex, e.RowIndex].Value = "0.00";                       
                    }
                    else if (value == ".")
                    {
                        dataGridView1[e.ColumnIndex, e.RowIndex].Value = "0.00";                       
                    }
                }
            
            }
       
        }
        /// <summary>
        /// Counts matches by scanning every character, so an empty string gives 0. A null string
        /// would throw at ToCharArray, but the only caller here passes a non-empty string.
        /// </summary>
        public int countofrepeatedchar(string inputstring, char ch) //count occurrences of a character.
        {
            int chcount = 0;
            char[] c = inputstring.ToCharArray();
            char character = ch;
            int ii = c.Length;
            foreach (var item in c)
            {
                if (item == character)
                {
                    chcount++;
                }
            }
            return chcount;
        }
     
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAddTaxAmt_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Releases the components container, when one was created, before the base Form disposes
        /// its controls. The container is skipped when Dispose is called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
