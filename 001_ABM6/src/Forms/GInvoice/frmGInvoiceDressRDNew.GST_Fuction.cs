/*
 * Drives the dress invoice entry form's line handling. Closing the form clears the selection ids
 * kept on Program.oGlobal and stores a new form instance. The delivery box is filled from a
 * keyword list popup, from the selected account's transport field, or by copying the transport
 * box. Key handlers filter what can be typed into the rate and discount boxes. Changes to the
 * piece count or the unit combo call GST_Fuction, which reads the entry boxes, works out gross,
 * discount, taxable amount, three tax amounts and the net, and writes each result back to its own
 * box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {
        private void frmGInvoiceDressRDNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These ids live on the shared Program.oGlobal object and outlive this form, so they
            // are zeroed here rather than left holding this form's picks.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Later code reaching Program.frmZGInvoiceNew gets an instance that has not been
            // closed.
            Program.frmZGInvoiceNew = new ABM_6.Forms.GInvoice.frmGInvoiceDressRDNew();
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objselcus;

                ABM_6.MDI.frmList objfrmlist = new ABM_6.MDI.frmList();

                objfrmlist.strKeyCode = "DeliveryBy";
                objfrmlist.Text = "DeliveryBy";
                objfrmlist.intKeyNo = 101;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmlist.InputText = e.KeyCode.ToString();
                }

                // Letter keys A–Z (key codes 65–90) seed the list's filter with that letter, so
                // pressing D gives "D". Any other key, Enter included, starts the list unfiltered.
                // This check overwrites whatever the check above set.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objfrmlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmlist.InputText = "";
                }

                List<ABM6_Item.Keyword> objList = new List<ABM6_Item.Keyword>();
                // Keyword group 101 supplies the choices. Each row becomes an AmisysItem built
                // from its key value and group number.
                objList = Program.ObjKeywordDL.FillList(objfrmlist.intKeyNo);

                List<Weldano.AmisysItem> objListSettings = new List<Weldano.AmisysItem>();

                for (int k = 0; k < objList.Count; k++)
                {
                    objListSettings.Add(new Weldano.AmisysItem(objList[k].KeyValue__Z_KeyValue, objList[k].GrpNo__Z_GrpNo));
                }
                objfrmlist.Myitems = objListSettings;

                // Positions the popup beside the work group box, just above the transport box,
                // using fixed offsets and size.
                objfrmlist.X_Axis = gbWork.Location.X + 115;

                objfrmlist.Y_Axis = txtTransport.Location.Y - 5;

                objfrmlist.W_Width = 320;
                objfrmlist.H_Height = 350;

                // Tells the list whether it was opened with Enter rather than by typing a letter.
                if (e.KeyCode == Keys.Return)
                    objfrmlist.EnterKeyPressed = true;
                else
                    objfrmlist.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished.
                objfrmlist.ShowDialog();
                objselcus = objfrmlist.SelItem;

                // Closing the list without a pick gives a SelItem with empty text, which clears
                // the delivery box.
                txtDeliveryBy.Text = objselcus.Text;
                // Moves focus to the next control in tab order once a value is placed.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                // Shows and logs a message built from the form name, the method name, the
                // exception text and its source. The handlers below repeat this pattern.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string selname = alstHaste.SelText;
                long selid = alstHaste.SelId;
                // An id of zero or less means no account is selected, so the delivery box is left
                // as it is.
                if (selid > 0)
                {
                    DataTable dtacName;
                    dtacName = new DataTable();
                    // Loads the account row by id. If no row comes back, the delivery box keeps
                    // its current text.
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstHaste.SelId, ref dtacName);
                    if (dtacName.Rows.Count > 0)
                    {
                        // Copies the first row's AD_Transport value into the delivery box.
                        txtDeliveryBy.Text = dtacName.Rows[0]["AD_Transport"].ToString();
                    }
                }


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Each edit of the transport box overwrites the delivery box. A value picked earlier
            // from the list or the account is lost once the transport text changes.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // Focus jumps to the piece count only when the company INI's SalesInvoiceNew/ItemLeave
            // entry reads "T".
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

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

        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace (8) are always accepted. Once a '.' is present, one '=' (61) or
            // '%' (37) marker may still be added, but no second '.'. Once either marker is
            // present, only digits, backspace and '.' pass. So "12.5%" and "=250" can be typed,
            // and "10%%" cannot. The caret position is not checked.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && ((e.KeyChar != 61 && e.KeyChar != 37) || txtDiscper.Text.Contains('%') || txtDiscper.Text.Contains('=')))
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

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        public void GST_Fuction()
        {
            try
            {
                double dtotalQtyChin = 0;
                double dtotalQtyMtrs = 0;
                double dRate = 0;
                double digstper = 0, dcgstper = 0, dsgstper = 0;
                double denterAmt = 0, dTaxableamt = 0, ddisamt = 0;
                double digstamt = 0, dsgstamt = 0, dcgstamt = 0;
                double dTotalGST = 0, dGrossamt = 0;
                double ddispar = 0, dFreightAmt = 0, dLoadunloadAmt = 0;

                // Blank boxes count as zero. Text that does not parse makes double.Parse throw.
                // The catch below then reports it, and the boxes already written keep their new
                // values.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    dtotalQtyChin = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    dtotalQtyMtrs = double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    dRate = double.Parse(txtRate.Text.ToString());
                }

                // "PCS" prices by piece count. Any other unit text prices by metres, e.g. rate
                // 12.5 with 4 pcs gives 50.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    denterAmt = dRate * dtotalQtyChin;
                }
                else
                {
                    denterAmt = dRate * dtotalQtyMtrs;
                }

                // Rounds half away from zero to two places, so 0.125 becomes 0.13, not the
                // banker's 0.12.
                denterAmt = Math.Round(denterAmt, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = denterAmt.ToString();
                // "10%" and a bare "10" both mean ten percent of gross, while "=75" means a flat
                // 75 off. With gross 1000, "10%" gives 100 and "=75" gives 75. A lone "%" or "="
                // leaves the discount at zero. The flat amount is not rounded.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string xx;
                    if (txtDiscper.Text.Contains('%'))
                    {
                        xx = txtDiscper.Text.ToString();
                        xx = xx.Replace("%", String.Empty);
                        if (xx.Trim().Length > 0)
                        {
                            ddispar = double.Parse(xx.ToString());
                            ddisamt = denterAmt * ddispar / 100;
                            ddisamt = Math.Round(ddisamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        xx = txtDiscper.Text.ToString();
                        xx = xx.Replace("=", String.Empty);
                        if (xx.Trim().Length > 0)
                        {
                            ddisamt = double.Parse(xx.ToString());
                        }
                    }
                    else
                    {
                        ddispar = double.Parse(txtDiscper.Text.ToString());
                        ddisamt = denterAmt * ddispar / 100;
                        ddisamt = Math.Round(ddisamt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = ddisamt.ToString();
                // Taxable amount is gross less discount. It is also the base for all three tax
                // rates below.
                dTaxableamt = denterAmt - ddisamt;

                txtTaxableAmt.Text = dTaxableamt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dcgstper = double.Parse(txtcgstper.Text.ToString());
                }

                // Each tax is worked out on the taxable amount and rounded on its own. Taxable 900
                // at CGST 9 and SGST 9 gives 81 and 81. With IGST blank it adds 0, for a total GST
                // of 162.
                dcgstamt = dTaxableamt * dcgstper / 100;
                dcgstamt = Math.Round(dcgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = dcgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dsgstper = double.Parse(txtsgstper.Text.ToString());
                }
                dsgstamt = dTaxableamt * dsgstper / 100;
                dsgstamt = Math.Round(dsgstamt, 2, MidpointRounding.AwayFromZero);

                txtsgstAmt.Text = dsgstamt.ToString();


                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    digstper = double.Parse(txtIgstPer.Text.ToString());
                }

                digstamt = dTaxableamt * digstper / 100;
                digstamt = Math.Round(digstamt, 2, MidpointRounding.AwayFromZero);

                txtigstAmt.Text = digstamt.ToString();

                // The three rounded taxes are summed, so the total matches the shown figures
                // rather than the unrounded sum.
                dTotalGST = dcgstamt + dsgstamt + digstamt;

                txtTotalGST.Text = dTotalGST.ToString();

                // The same variable is reused to hold the net. Continuing the example, 900 + 162
                // gives 1062.
                dTotalGST = dTaxableamt + dTotalGST;

                txtNetAmt.Text = dTotalGST.ToString();


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
