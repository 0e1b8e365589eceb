/*
 * Works out one invoice line's money on a GST sales invoice form and fills the combo boxes and tax
 * rates that line depends on. GST_Fuction derives the gross amount, the discount, the taxable
 * amount, the three GST amounts and the net amount from the text boxes, and runs again whenever
 * pieces or rate change. The combo fillers form a chain: the tax type picks the invoice types, and
 * the invoice type picks the sales accounts. The HSN lookup resets the CGST, SGST and IGST
 * percentages and then rewrites them from the selected HSN code's rate slabs, depending on whether
 * the party's state matches the company's state.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Utilites;
using SyncModels;
using ABM6_Invoice;
using ObbeNix;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Account.Defination;
using LorraTor;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using Weldano;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// Limits discount input to digits, backspace (8), '=' (61), '%' (37) and one '.'. A
        /// trailing '%' means a percentage, a leading or trailing '=' means a fixed amount, and a
        /// bare number is a percentage. The '.' test comes first, so text such as "5.5" still
        /// accepts '=' or '%'. Once '=' or '%' is present without a '.', only digits, backspace and
        /// '.' are accepted.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {

                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && !(e.KeyChar == 8 || (e.KeyChar == 61) || (e.KeyChar == 37)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                if (((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && (e.KeyChar != 61)) && (e.KeyChar != 37)) )
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPcs, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPcs, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtPcs, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Recomputes every amount from the current text on each call, writing each result before
        /// the next step uses it. Example: rate 100, 3 PCS, discount "10", CGST 9 and SGST 9 give
        /// 300, 30, 270, 24.3, 24.3, a total GST of 48.6 and a net of 318.6.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double quantity = 0;
                double metrs = 0;
                double rate = 0;
                double amt = 0;
                double TDiscPer = 0;
                double TDiscAmt = 0;
                double TaxableAmt = 0;
                double CGstPer = 0;
                double CGstAmt = 0;
                double SGstPer = 0;
                double SGstAmt = 0;
                double IGstPer = 0;
                double IGstAmt = 0;
                double totalgstamt = 0;
                double totalamt = 0;

                // Blank boxes count as zero, but non-numeric text makes double.Parse throw. The
                // catch then reports the error, and the output boxes not yet written keep their
                // old values.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    quantity = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    metrs = double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }

                // Any unit text other than exactly "PCS" prices by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    amt = rate * quantity;
                }
                else
                {
                    amt = rate * metrs;
                }

                amt = Math.Round(amt, 2, MidpointRounding.AwayFromZero);

                txtTotal1.Text = amt.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // Every '%' is removed before parsing, so "5%" gives 5. A lone "%" leaves no
                    // discount.
                    if (txtDiscper.Text.Contains('%'))
                    {
                        string sss = txtDiscper.Text.ToString();
                        sss = sss.Replace("%", string.Empty);
                        if (sss.Trim().Length > 0)
                        {
                            TDiscPer = double.Parse(sss.ToString());
                            // The "%" form is rounded like the plain-number form below. For
                            // example, 7.5% of 123.45 leaves a discount of 9.26 and a taxable
                            // amount of 114.19.
                            TDiscAmt = amt * TDiscPer / 100.0;
                            TDiscAmt = Math.Round(TDiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        // Every '=' is removed and the rest is taken as a fixed discount amount.
                        // It is not rounded, unlike the percentage forms.
                        string sss = txtDiscper.Text.ToString();
                        sss = sss.Replace("=", string.Empty);
                        if (sss.Trim().Length > 0)
                        {
                            TDiscAmt = double.Parse(sss.ToString());
                        }
                    }
                    else
                    {
                        TDiscPer = double.Parse(txtDiscper.Text.ToString());
                        TDiscAmt = amt * TDiscPer / 100.0;
                        TDiscAmt = Math.Round(TDiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                txtDiscAmt.Text = TDiscAmt.ToString();

                // The taxable amount is not rounded again. It is exact to two places only when the
                // discount already is.
                TaxableAmt = amt - TDiscAmt;                
                txtTaxableAmt.Text = TaxableAmt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    CGstPer = double.Parse(txtcgstper.Text.ToString());
                }

                // Each GST part is rounded on its own before summing, so the total GST is the sum
                // of rounded parts.
                CGstAmt = TaxableAmt * CGstPer / 100.0;
                CGstAmt = Math.Round(CGstAmt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = CGstAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    SGstPer = double.Parse(txtsgstper.Text.ToString());
                }

                SGstAmt = TaxableAmt * SGstPer / 100.0;
                SGstAmt = Math.Round(SGstAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = SGstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    IGstPer = double.Parse(txtIgstPer.Text.ToString());
                }

                IGstAmt = TaxableAmt * IGstPer / 100.0;
                IGstAmt = Math.Round(IGstAmt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = IGstAmt.ToString();

                totalgstamt = CGstAmt + SGstAmt + IGstAmt;
                txtTotalGST.Text = totalgstamt.ToString();

                totalamt = TaxableAmt + totalgstamt;
                txtNetAmt.Text = totalamt.ToString();
            }
            catch (Exception ex)
            {
                // The message names the form, the method and the exception. It is shown to the
                // user and also written to the exception log.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The totals are computed here with the percentages as they stand. The HSN lookup that
            // follows may then rewrite those percentages for the new rate.
            GST_Fuction();

            alstHSNCode_SelIndexChanged();
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Binds all tax types and preselects the one whose Z_Id is 10. Any exception is swallowed,
        /// and an empty result leaves the combo unchanged.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType oDef = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable objDlAcc = new DataTable();
                oDef.ReadAllTaxType_DataTable(ref objDlAcc, 0);

                if (objDlAcc.Rows.Count > 0)
                {
                    // Display and value members are set before DataSource, so SelectedValue
                    // already holds a Z_Id when binding raises the selection-change handler that
                    // refills invoice types.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = objDlAcc;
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
                DataTable objDlAcc = new DataTable();
                // SelectedValue is null when nothing is selected. The resulting exception is
                // swallowed and the invoice-type combo keeps its old list.
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ABM6_Account.Defination.InvoiceType oDef = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                oDef.Read_InvoiceType_DataTable(TaxTypeId, ref objDlAcc);


                if (objDlAcc.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = objDlAcc;
                    // Selects the last invoice type returned by matching its display text.
                    cmbInvType.Text = cmbInvType.GetItemText(cmbInvType.Items[objDlAcc.Rows.Count - 1]);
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
                // Needs both combos to hold numeric selected values; otherwise the method exits
                // silently through the catch.
                int Tax = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int SalesType = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable objDlAcc = new DataTable();
                int def = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), Tax, SalesType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref objDlAcc);


                if (objDlAcc.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = objDlAcc;
                }
                // A configured GST sales account above zero is preselected by value; otherwise the
                // first entry is chosen. When no rows came back, this applies to the combo's
                // earlier list, and an empty combo makes SelectedIndex = 0 throw into the silent
                // catch.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = def;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places the HSN list 250 right and 150 below the work group box's location, sized 420 by
        /// 350, and gives it the company object.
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
        /// Sets the GST percentages for the selected HSN code and the current rate. Zeroing all
        /// three first means that no selection, no matching slab or a parse failure leaves the line
        /// untaxed.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {
                    bool isInterGST = true;

                    // A blank party state code, or one equal to the company's, counts as
                    // intra-state and uses CGST plus SGST; any other code uses IGST alone.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        isInterGST = false;
                    }

                    DataTable dtaHSNTran = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtaHSNTran, alstHSNCode.SelId);

                    // Slabs are scanned in table order. The first slab whose start to end range
                    // contains the rate wins and stops the scan. A slab with end 0 that does not
                    // contain the rate sets its percentages but lets the scan go on, so a later
                    // containing slab overrides it. Example: slabs 0–1000 at CGST 2.5 and 1000–0
                    // at CGST 6 give 2.5 for rate 500 and 6 for rate 1500.
                    for (int j = 0; j < dtaHSNTran.Rows.Count; j++)
                    {
                        double hstart = 0;
                        double hend = 0;

                        double rate = 0;

                        if (txtRate.Text != "")
                        {
                            rate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        hstart = double.Parse(dtaHSNTran.Rows[j]["HT_StartRate"].ToString());
                        hend = double.Parse(dtaHSNTran.Rows[j]["HT_EndRate"].ToString());

                        if ((hstart <= rate) && (hend >= rate))
                        {
                            if (!isInterGST)
                            {
                                txtcgstper.Text = dtaHSNTran.Rows[j]["HT_CGST"].ToString();
                                txtsgstper.Text = dtaHSNTran.Rows[j]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtaHSNTran.Rows[j]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (hend == 0)
                        {
                            if (!isInterGST)
                            {
                                txtcgstper.Text = dtaHSNTran.Rows[j]["HT_CGST"].ToString();
                                txtsgstper.Text = dtaHSNTran.Rows[j]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtaHSNTran.Rows[j]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
