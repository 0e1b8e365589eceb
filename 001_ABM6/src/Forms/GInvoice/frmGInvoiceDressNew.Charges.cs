/*
 * Event handlers and the GST calculation for an invoice entry form. Numeric text boxes pass each
 * keystroke to KeyPressValidation, while the discount box has its own filter that allows a '%' or
 * '=' marker. Choosing an agent or a haste account reads that account's row into the commission
 * and delivery fields, and the delivery-by box can also be filled from a keyword pick list.
 * GST_Fuction turns quantity, rate, discount and the CGST/SGST/IGST percentages into the totals
 * shown on the form, and runs whenever the pieces or the PCS/MTRS choice changes. Most handlers
 * catch exceptions, show the message and write it to the global exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        #region Event Handlers
        /// <summary>
        /// Hands the keystroke to KeyPressValidation, passing the commission box by reference, and
        /// reports anything it throws.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception de)
            {
                // The log text holds the form name, the current method's name, the exception
                // message and its source, so each logged line points to the handler that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + de.Message + " Source : " + de.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the chosen agent id in the shared global and fills the commission percent from
        /// that agent's account row.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;

                long aID = alstAgent.SelId;
                // The box is reset before the lookup so that an earlier agent's commission never
                // stays behind when the new id is not positive or the account has no commission
                // value.
                txtAgentComPer.Text = "0";
                if (aID > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(aID, ref dt);
                    // The commission is copied only when AD_Comm is non-null and non-empty;
                    // otherwise the "0" set above is kept.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the main invoice date copies it into the challan, LR and order date pickers.
        /// Any separate edit to those three is overwritten the next time the main date changes.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception de)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + de.Message + " Source : " + de.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four shared selection ids so the next form does not inherit this invoice's
        /// customer, item, supplier or agent. It also puts a new instance into
        /// Program.frmZGInvoiceNew in place of this closed one.
        /// </summary>
        private void frmGInvoiceDressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZGInvoiceNew = new frmGInvoiceDressNew();
        }
        
        /// <summary>
        /// Any key pressed in the delivery-by box opens a modal pick list of keyword group 101
        /// entries and copies the chosen text back into the box.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmlist = new MDI.frmList();
                frmlist.strKeyCode = "DeliveryBy";
                frmlist.Text = "DeliveryBy";
                frmlist.intKeyNo = 101;

                if (e.KeyValue >= 65 && e.KeyValue <= 90) { frmlist.InputText = Convert.ToString(e.KeyCode); }

                // Key codes 65 to 90 are the letters A to Z, and they seed the list's search text
                // with the key name, so pressing D starts it with "D". Any other key starts the
                // search empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90) { frmlist.InputText = Convert.ToString(e.KeyCode); }
                else { frmlist.InputText = ""; }

                List<ABM6_Item.Keyword> lstItems = new List<ABM6_Item.Keyword>();
                lstItems = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int Cnt = 0; Cnt < lstItems.Count; Cnt++)
                {
                    // Each keyword becomes a list item that carries its text together with its
                    // group number as the item id.
                    lst.Add(new AmisysItem(lstItems[Cnt].KeyValue__Z_KeyValue, (long)lstItems[Cnt].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = lst;
                // The popup's position comes from the gbWork group box and the transport box, so
                // moving those controls also moves the list.
                frmlist.X_Axis = gbWork.Location.X + 115;
                frmlist.Y_Axis =  txtTransport.Location.Y - 5;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                // The list is told whether Return opened it.
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else
                    frmlist.EnterKeyPressed = false;

                frmlist.ShowDialog();
                // The item selected in the closed dialog is read, its text is copied, and a TAB is
                // then sent to move focus to the next control.
                AmisysItem SelItem = frmlist.SelItem;
                txtDeliveryBy.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception de)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + de.Message + " Source : " + de.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// For a positive haste account id with a matching row, this fills delivery-by from
        /// AD_Transport and delivery-at from AD_City. When no row comes back, both boxes keep their
        /// current text.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string aName = alstHaste.SelText;
                long aID = alstHaste.SelId;

                if (aID > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_City"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every edit to the transport box is mirrored into delivery-by, which replaces any value
        /// picked from the list or set from a haste account.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }
        /// <summary>
        /// The company INI setting SalesInvoiceNew/ItemLeave decides where focus goes after the
        /// item list, with "T" as the default. "T" moves to pieces and "R" moves to item remarks.
        /// Any other value leaves focus wherever the normal tab order puts it.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            { txtPcs.Focus(); }
            else if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "R")
            { txtItemRemarks.Focus(); }
        }

        /// <summary>
        /// These three GST percent handlers have no try/catch, so an exception from
        /// KeyPressValidation reaches the caller.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        /// <summary>
        /// Filters discount keystrokes by looking only at the text already in the box. Digits and
        /// backspace (8) are always accepted, and '.' (46), '=' (61) and '%' (37) are accepted at
        /// most once each, with at most one of '=' or '%'. For example, once the box holds "5%",
        /// typing '=' or another '%' is rejected, but "5%.5" can still be typed.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                // Once a dot is present, a further dot is refused, and '=' or '%' are accepted
                // only if neither marker is in the text yet.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && ((e.KeyChar != 61 && e.KeyChar != 37) || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%'))))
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
                // With an '=' marker and no dot, only digits, backspace and one dot are accepted,
                // so a second marker is refused.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
                // The '%' case follows the same rule as the '=' case above.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
                // With no dot or marker yet, digits, backspace, a dot, '=' or '%' are all
                // accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && e.KeyChar != 37))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// This amount box is overwritten with the computed discount each time GST_Fuction runs.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        #endregion

        /// <summary>
        /// A change to pieces or to the PCS/MTRS choice recomputes every amount.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        { GST_Fuction(); }
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        { GST_Fuction(); }
        /// <summary>
        /// Works through the invoice line in one fixed order: gross, then discount, then taxable
        /// value, then each GST part, then net, writing each result to its box. For example, 10 PCS
        /// at rate 125.5 gives 1255, and discount "10%" gives 125.5, leaving 1129.5 taxable. CGST 6
        /// and SGST 6 then give 67.77 each, so total GST is 135.54 and net is 1265.04. If any box
        /// fails to parse, the catch reports it, and the boxes written before that point keep their
        /// new values while later ones keep their old values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                Double PCS = 0;
                Double MTRS = 0;
                Double Rate = 0;
                Double TotalA = 0;
                Double DiscountPer = 0;
                Double DiscountAmt = 0;
                Double TaxableAmt = 0;
                Double CgstPer = 0;
                Double CgstAmt = 0;
                Double SgstPer = 0;
                Double SgstAmt = 0;
                Double IgstPer = 0;
                Double IgsttAmt = 0;
                Double TotalGSTAmt = 0;

                if (txtPcs.Text.ToString().Trim() != "")
                { PCS = Double.Parse(txtPcs.Text.ToString()); }

                if (txtMtrs.Text.ToString().Trim() != "")
                { MTRS = Double.Parse(txtMtrs.Text.ToString()); }

                if (txtRate.Text.ToString().Trim() != "")
                { Rate = Double.Parse(txtRate.Text.ToString()); }

                // Any combo text other than exactly "PCS", including empty text, prices by metres.
                if (cmbPCSMtrs.Text == "PCS")
                { TotalA = Rate * PCS; }
                else { TotalA = Rate * MTRS; }

                // Gross, percent discount and each GST amount are rounded to two places, with
                // halves moving away from zero.
                TotalA = Math.Round(TotalA, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = TotalA.ToString();

                // The discount box takes three forms: "10%" or a plain "10" mean ten percent of
                // the gross, while "=50" means a fixed discount of 50. A marker with nothing else,
                // such as "%" alone, leaves the discount at 0.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains('%'))
                    {
                        String txt = txtDiscper.Text.ToString();
                        txt = txt.Replace("%", string.Empty);
                        if (txt.Trim().Length > 0)
                        {
                            DiscountPer = Double.Parse(txt.ToString());
                            DiscountAmt = TotalA * DiscountPer / 100;
                            DiscountAmt = Math.Round(DiscountAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    else if (txtDiscper.Text.Contains('='))
                    {
                        String txt = txtDiscper.Text.ToString();
                        txt = txt.Replace("=", string.Empty);
                        if (txt.Trim().Length > 0)
                        {
                            // A fixed '=' amount is used as typed, without rounding.
                            DiscountAmt = Double.Parse(txt.ToString());
                        }
                    }
                    else
                    {
                        DiscountPer = Double.Parse(txtDiscper.Text.ToString());
                        DiscountAmt = TotalA * DiscountPer / 100;
                        DiscountAmt = Math.Round(DiscountAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = DiscountAmt.ToString();
                // Taxable value is gross minus discount, and a discount larger than the gross
                // gives a negative taxable value and negative GST.
                TaxableAmt = TotalA - DiscountAmt;
                txtTaxableAmt.Text = TaxableAmt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                { CgstPer = Double.Parse(txtcgstper.Text.ToString()); }
                // CGST, SGST and IGST are each taken from the same taxable value, and a blank
                // percent counts as 0.
                CgstAmt = TaxableAmt * CgstPer / 100;
                CgstAmt = Math.Round(CgstAmt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = CgstAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                { SgstPer = Double.Parse(txtsgstper.Text.ToString()); }
                SgstAmt = TaxableAmt * SgstPer / 100;
                SgstAmt = Math.Round(SgstAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = SgstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                { IgstPer = Double.Parse(txtIgstPer.Text.ToString()); }
                IgsttAmt = TaxableAmt * IgstPer / 100;
                IgsttAmt = Math.Round(IgsttAmt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = IgsttAmt.ToString();

                // Total GST is the sum of the three already rounded parts, so it can differ
                // slightly from rounding the combined rate.
                TotalGSTAmt = CgstAmt + SgstAmt + IgsttAmt;
                txtTotalGST.Text = TotalGSTAmt.ToString();
                // The same variable is reused to hold the net amount, which is taxable value plus
                // total GST.
                TotalGSTAmt = TaxableAmt + TotalGSTAmt;
                txtNetAmt.Text = TotalGSTAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
