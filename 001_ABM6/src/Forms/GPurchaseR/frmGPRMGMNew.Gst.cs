/*
 * Works out the GST figures of a purchase-return line two ways: from the entry boxes for the line
 * being typed, and again for every item row already in the grid. GST_Fuction turns quantity, rate
 * and discount text into amount, discount, taxable value, the three GST amounts, total GST and
 * net, writing each back to its box. GST_Fuction_Grid takes each item row's stored taxable value
 * and rates and rewrites only the GST, total and net cells. Both zero the GST when the party is
 * unregistered and reverse charge is unticked. Get_InvNo fills the prefix and next return number
 * from the selected series and tax type.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

// Members the screen calls and no piece held: the GST figures of the entry boxes and of the grid
// rows, as its twin frmGPurchaseVALRALINNew (Forms/GPurchase, whose handler names this screen
// carries) works them out, and the return's next number as the built purchase return
// frmGPRKTTNew takes it (suffix "PR").
namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew
    {
        /// <summary>
        /// Needs a selected row in cmbSales, with an AM_Prefix column, and a selected value in
        /// cmbtaxtype. There is no try/catch here, so a missing selection or an unparsable tax type
        /// id throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView rowview = (DataRowView)cmbSales.SelectedItem;

            DataRow rv = rowview.Row;
            long intTaxTypeId = long.Parse( cmbtaxtype.SelectedValue.ToString());
            string strPrefix = rv["AM_Prefix"].ToString();
            txtPrefix.Text = strPrefix;
            string gCh = txtPrefix.Text;
            // The number is fetched under the "PR" suffix for the chosen prefix and tax type id,
            // then parsed back and passed to GetInvoiceNumber to build the displayed invoice
            // number.
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(gCh, "PR", intTaxTypeId, 0, 0));
            int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
        }
        public void GST_Fuction()
        {
            try
            {

                double Qty = 0;
                double Rate = 0;
                double TAmount = 0;
                double decDiscper = 0;
                double decDisc = 0;
                double TaxableAmt = 0;
                double cgstper = 0;
                double cgstAmt = 0;
                double sgstper = 0;
                double sgstAmt = 0;
                double igstper = 0;
                double igstAmt = 0;
                double TotGstAmt = 0;
                // Blank boxes count as zero. Non-numeric text throws into the catch, so boxes
                // later in the method keep their old values while earlier ones already hold the
                // new ones.
                if (txtMeterQty.Text.ToString().Trim() != "")
                {
                    Qty = double.Parse(txtMeterQty.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = double.Parse(txtRate.Text.ToString());
                }
                
                // For example, quantity 12.5 at rate 40 gives 500.00, rounded to two places with
                // midpoints going away from zero.
                TAmount = Rate * Qty;
                TAmount = Math.Round(TAmount, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = TAmount.ToString();

                
                // Three discount forms are accepted: "10%" is a percentage of the amount (500
                // gives 50), "=25" is a flat 25, and a plain "10" is again a percentage. Only the
                // plain-number form rounds the discount to two places; the "%" form keeps the raw
                // product.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string strpercentage;
                        strpercentage = txtDiscper.Text.ToString();
                        strpercentage = strpercentage.Replace("%", string.Empty);
                        if (strpercentage.Trim().Length > 0)
                        {
                            decDiscper = Convert.ToDouble(strpercentage.ToString());
                            decDisc = TAmount * decDiscper / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string strpercentage;
                        strpercentage = txtDiscper.Text.ToString();
                        strpercentage = strpercentage.Replace("=", string.Empty);
                        if (strpercentage.Trim().Length > 0)
                        {
                            decDisc = Convert.ToDouble(strpercentage.ToString());
                        }
                    }
                    else
                    {
                        decDiscper = double.Parse(txtDiscper.Text.ToString());
                        decDisc = TAmount * decDiscper / 100;
                        decDisc = Math.Round(decDisc, 2, MidpointRounding.AwayFromZero);
                    }

                }
                
                txtDiscAmt.Text = decDisc.ToString();
                TaxableAmt = TAmount - decDisc;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                
                // The comparison is against the exact text "UnRegistered". In this case every GST
                // amount is written as 0 whatever rates the boxes hold, so the net equals the
                // taxable value.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    
                    txtcgstAmt.Text = cgstAmt.ToString();
                    txtsgstAmt.Text = sgstAmt.ToString();
                    txtigstAmt.Text = igstAmt.ToString();

                    TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotGstAmt.ToString();

                    // TotGstAmt is reused here to carry the net amount rather than the GST total.
                    TotGstAmt = TaxableAmt + TotGstAmt;
                    txtNetAmt.Text = TotGstAmt.ToString();
                   
                }
                else
                {
                    // Each rate defaults to 0 when its box is blank. For example, taxable 450 at
                    // CGST 2.5 and SGST 2.5 gives 11.25 each, a total GST of 22.5 and a net of
                    // 472.5. IGST is added as well, so all three rates apply if all three are
                    // filled.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstper = Convert.ToDouble(txtcgstper.Text.ToString());
                      
                    }

                    cgstAmt = TaxableAmt * cgstper / 100;
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstAmt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstper = double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstAmt = TaxableAmt * sgstper / 100;
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstAmt = TaxableAmt * igstper / 100;
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstAmt.ToString();

                    TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotGstAmt.ToString();

                    TotGstAmt = TaxableAmt + TotGstAmt;
                    txtNetAmt.Text = TotGstAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then logged, and is not rethrown, so the
                // caller carries on with whatever the boxes hold at that point.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does not recompute the taxable value: column 45 is trusted as already set on each row,
        /// and only the GST amounts, total and net are rewritten.
        /// </summary>
        public void GST_Fuction_Grid()
        {
         
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows flagged "I" in column 10 are item lines; other rows are left
                    // untouched. A null cell here or in the rate columns throws, which ends the
                    // loop in the catch after the earlier rows have already been updated.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        double TaxableAmt = 0;
                        double cgstper = 0;
                        double cgstAmt = 0;
                        double sgstper = 0;
                        double sgstAmt = 0;
                        double igstper = 0;
                        double igstAmt = 0;
                        double TotGstAmt = 0;

                        TaxableAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        // The registration and reverse-charge state comes from the form, not the
                        // row, so every item row follows the current header choice.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, i].Value = cgstAmt.ToString();
                            dataGridView1[49, i].Value = sgstAmt.ToString();
                            dataGridView1[51, i].Value = igstAmt.ToString();
                            TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotGstAmt.ToString();

                            TotGstAmt = TaxableAmt + TotGstAmt;
                            dataGridView1[55, i].Value = TotGstAmt.ToString();
                        }
                        else
                        {
                            // Rates are read from columns 46, 48 and 50, and blank cells count as
                            // 0. The amounts go to 47, 49 and 51, each rounded to two places away
                            // from zero.
                            if (dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                cgstper = double.Parse(dataGridView1[46, i].Value.ToString());
                            }

                            cgstAmt = TaxableAmt * cgstper / 100;
                            cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = cgstAmt.ToString();

                            if (dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                sgstper = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            sgstAmt = TaxableAmt * sgstper / 100;
                            sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = sgstAmt.ToString();

                            if (dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                igstper = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            igstAmt = TaxableAmt * igstper / 100;
                            igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = igstAmt.ToString();

                            TotGstAmt = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, i].Value = TotGstAmt.ToString();

                            // The net in column 55 is the taxable value plus the total GST held in
                            // column 52.
                            TotGstAmt = TaxableAmt + TotGstAmt;
                            dataGridView1[55, i].Value = TotGstAmt.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
