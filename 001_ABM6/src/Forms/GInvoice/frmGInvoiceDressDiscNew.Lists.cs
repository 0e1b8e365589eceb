/*
 * Handles events on an invoice line entry form: key filtering for number boxes, filling agent
 * commission and transport and city from account records when a list selection changes, copying
 * the invoice date into the other date pickers, a keyword picker dialog for the delivery field,
 * and GST_Fuction, which recomputes every line amount. Typed quantities, rate, discounts and tax
 * percentages flow through GST_Fuction into the total, taxable, GST and net boxes. Selected
 * customer, item, supplier and agent IDs live in Program.oGlobal; this form sets the agent ID and
 * clears all four on close. Most handlers catch any exception, show it and write it to the
 * exception log.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

//Add NameSpaces
using ABM6_Account;
using ABM6_Complaint;
using ObbeNix;
using Weldano;
using ABM6_Quote;
using ABM6_Reports;
using ABM_6.MDI;
using ABM6_Reference;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Invoice;
using IxveRix;
using ABM6_Item;
#endregion


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {
        /// <summary>
        /// Key filtering is left to KeyPressValidation, which gets the box by ref; an exception
        /// from it is shown and logged instead of reaching the message loop.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception err)
            {
                // The message reads "Err ~ <form Name> ~  <handler>()  :   <error text> Source :
                // <source>". GetCurrentMethod names the handler that caught the error, so the same
                // line can be pasted into every handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The list control raises this without sender or args. For a positive agent ID it reads
        /// that account and copies its commission percentage into txtAgentComPer.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The global is written before the ID test, so a cleared selection (ID 0 or less)
                // also resets the shared agent ID.
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;

                Int64 intAgntId = alstAgent.SelId;

                if (intAgntId > 0)
                {
                    DataTable dtblAgent = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intAgntId, ref dtblAgent);

                    // A DBNull cell gives "" from ToString, so the second test catches it. Only a
                    // non-empty commission overwrites the box; otherwise the percentage already
                    // typed stays.
                    if (dtblAgent.Rows[0]["AD_Comm"] != null && dtblAgent.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtblAgent.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of the invoice date overwrites the challan, LR and order dates, so
                // any of those set by hand must be set after the invoice date.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceDressDiscNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared IDs keeps the next form that reads them from picking up this
            // invoice's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // The closed form is replaced in Program.frmZGInvoiceNew by a fresh, unshown instance,
            // so the field never keeps the disposed form.
            Program.frmZGInvoiceNew = new frmGInvoiceDressDiscNew();
        }

        /// <summary>
        /// Every key pressed in the box opens a modal picker over the keyword group numbered by
        /// intKeyNo, seeded with the letter typed. The chosen text then goes into txtDeliveryBy.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frm = new frmList();


                frm.strKeyCode = "DeliveryBy";
                frm.Text = "DeliveryBy";
                frm.intKeyNo = 101;
                // This test is overridden by the next one, which checks the same A–Z range and
                // sets InputText last. Pressing K (code 75) gives "K"; Enter (13) or a digit gives
                // "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<Keyword> oKeyList = new List<Keyword>();
                // Each keyword becomes a picker item of its text and its group number.
                oKeyList = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int k = 0; k < oKeyList.Count; k++)
                {
                    lstItem.Add(new AmisysItem(oKeyList[k].KeyValue__Z_KeyValue, (long)oKeyList[k].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstItem;
                // The dialog is placed relative to gbWork and txtTransport and always opens at 320
                // by 350.
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;

                frm.W_Width = 320;
                frm.H_Height = 350;

                // Tells the dialog whether Return opened it, as opposed to a letter that should
                // seed the search.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                frm.ShowDialog();

                AmisysItem ozAmisysItem;


                // The selection is read before Dispose so it is taken while the dialog object
                // still holds it.
                ozAmisysItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryBy.Text = ozAmisysItem.Text;

                // A Tab keystroke moves focus to the next control once the delivery text is
                // filled.
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a positive account ID, copies the account's transport into txtDeliveryBy and its
        /// city into txtDeliveryAt. Unlike the agent handler, it checks for a row first, so a
        /// missing account changes nothing.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {

            try
            {
                string strName = alstHaste.SelText;
                Int64 intAccId = alstHaste.SelId;


                if (intAccId > 0)
                {
                    DataTable dtblterm = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dtblterm);
                    if (dtblterm.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dtblterm.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dtblterm.Rows[0]["AD_City"].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Each edit of txtTransport overwrites txtDeliveryBy, including text set by the picker
            // or by alstHaste, so the last of these to run wins.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The company INI key ItemLeave picks where focus goes after the item list: "T" goes
            // to pieces, "R" goes to item remarks, and any other value (default "") leaves the
            // normal tab order. The key is read twice when the first test fails.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "") == "T")
            {
                txtPcs.Focus();
            }
            else if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "") == "R")
            {
                txtItemRemarks.Focus();
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the handlers above, these three have no try/catch, so an exception from
            // KeyPressValidation is not logged here.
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
            // The box takes three forms that GST_Fuction reads: "10" and "10%" mean a percentage,
            // "=150" means a fixed amount. Codes 8, 46, 61 and 37 are backspace, '.', '=' and '%'.
            // The test is on the whole text, not on the caret position: after a '.', a second '.'
            // is blocked but '=' or '%' is allowed.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != 61) && e.KeyChar != 37)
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
                // Once '=' or '%' is present, only digits, backspace and '.' pass, so the other
                // marker can't be added. "12%" refuses '='.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                // With no marker or point yet, digits, backspace, '.', '=' and '%' all pass.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61) && e.KeyChar != 37)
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
            // Changing pieces or the PCS/metres unit recomputes the whole line.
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
                Double dbPcs = 0;
                Double dbmtrs = 0;
                Double dbrat = 0;
                Double dptotal1 = 0;
                Double dbdisper = 0;
                Double dispamt = 0;
                Double dptotal2 = 0;
                Double dbdisper1 = 0, dispamt1 = 0;
                Double dtaxblamt = 0;
                Double dgstper = 0;
                Double dgstamt = 0;
                Double dtgstper = 0;
                Double dtgstamt = 0;
                Double dtigstper = 0;
                Double dtigstamt = 0;
                Double doct = 0;

                // A blank box counts as zero. Non-blank text must parse as a number, or the
                // recompute stops here.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    dbPcs = Convert.ToDouble(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    dbmtrs = Convert.ToDouble(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    dbrat = Convert.ToDouble(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" uses pieces; any other unit text, even empty,
                // multiplies by metres. Rate 50, 4 pieces, 10.5 metres gives 200 for PCS and 525
                // otherwise.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dptotal1 = dbrat * dbPcs;
                }
                else
                {
                    dptotal1 = dbrat * dbmtrs;
                }
                // Midpoint values round away from zero, so 0.125 becomes 0.13, not 0.12.
                dptotal1 = Math.Round(dptotal1, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = dptotal1.ToString();

                string strChr;
                // A bare "%" or "=" leaves the discount at zero. With Total1 200, "=15" gives a
                // discount of 15 and Total2 185; "10" or "10%" gives 20 and 180.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains('%'))
                    {
                        strChr = txtDiscper.Text.ToString();
                        strChr = strChr.Replace("%", string.Empty);
                        if (strChr.Trim().Length > 0)
                        {
                            dbdisper = Convert.ToDouble(strChr.ToString());
                            // The '%' form is rounded to two places, like the plain-number form below.
                            // Example: 10% of 100.05 gives 10.01 here, the same as plain "10".
                            dispamt = dptotal1 * dbdisper / 100;
                            dispamt = Math.Round(dispamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        strChr = txtDiscper.Text.ToString();
                        strChr = strChr.Replace("=", string.Empty);
                        if (strChr.Trim().Length > 0)
                        {
                            // A fixed "=" amount is used as typed, with no rounding.
                            dispamt = Convert.ToDouble(strChr.ToString());
                        }
                    }
                    else
                    {
                        dbdisper = Convert.ToDouble(txtDiscper.Text.ToString());
                        dispamt = dptotal1 * dbdisper / 100;
                        dispamt = Math.Round(dispamt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = dispamt.ToString();
                dptotal2 = dptotal1 - dispamt;
                txtTotal2.Text = dptotal2.ToString();

                double discBasic = 0.0;
                // The INI default is "Total2", and only the exact value "Total1" picks Total1.
                // With Total1 200, first discount 20 and second "10%", the second discount is 20
                // on Total1 and 18 on Total2. Taxable is 160 or 162, because it is always taken
                // from Total2.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "DiscountOn", "Total2") == "Total1")
                {
                    discBasic = dptotal1;
                }
                else
                {
                    discBasic = dptotal2;
                }

                if (txtDiscper1.Text.ToString().Trim() != "")
                {
                    // Same three forms as the first discount: "n%" or plain "n" is a percentage of
                    // discBasic, and "=n" is a fixed amount.
                    if (txtDiscper1.Text.Contains('%'))
                    {
                        strChr = txtDiscper1.Text.ToString();
                        strChr = strChr.Replace("%", string.Empty);
                        if (strChr.Trim().Length > 0)
                        {
                            dbdisper1 = Convert.ToDouble(strChr.ToString());
                            dispamt1 = discBasic * dbdisper1 / 100;
                            dispamt1 = Math.Round(dispamt1, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper1.Text.Contains('='))
                    {
                        strChr = txtDiscper1.Text.ToString();
                        strChr = strChr.Replace("=", string.Empty);
                        if (strChr.Trim().Length > 0)
                        {
                            dispamt1 = Convert.ToDouble(strChr.ToString());
                        }
                    }
                    else
                    {
                        dbdisper1 = Convert.ToDouble(txtDiscper1.Text.ToString());
                        dispamt1 = discBasic * dbdisper1 / 100;
                        dispamt1 = Math.Round(dispamt1, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt1.Text = dispamt1.ToString();

                // Taxable always starts from Total2, whichever base the second discount used.
                dtaxblamt = dptotal2 - dispamt1;
                txtTaxableAmt.Text = dtaxblamt.ToString();

                // Here dtgst* holds the CGST figures and, below, dgst* holds SGST. Each tax is its
                // own rounded percentage of taxable. Taxable 162 at 2.5% gives 4.05.
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dtgstper = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                dtgstamt = dtaxblamt * dtgstper / 100;
                dtgstamt = Math.Round(dtgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = dtgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dgstper = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                dgstamt = dtaxblamt * dgstper / 100;
                dgstamt = Math.Round(dgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = dgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    dtigstper = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                dtigstamt = dtaxblamt * dtigstper / 100;
                dtigstamt = Math.Round(dtigstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = dtigstamt.ToString();

                // All three taxes are added whenever their percentages are filled, so CGST, SGST
                // and IGST can add up together. CGST and SGST of 4.05 each give 8.1.
                doct = dgstamt + dtgstamt + dtigstamt;
                txtTotalGST.Text = doct.ToString();

                // doct is reused: it held total GST and now holds net, taxable plus GST. 162 plus
                // 8.1 gives 170.1. Total GST and net are not rounded again.
                doct = dtaxblamt + doct;
                txtNetAmt.Text = doct.ToString();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                //Logs
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
