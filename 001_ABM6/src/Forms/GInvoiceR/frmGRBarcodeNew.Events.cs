/*
 * Drives the entry fields of a goods-line form and recalculates each line's amounts as values
 * change. Choosing an item fills its rate, HSN code, unit and PCS/MTRS mode from a DataTable, and
 * the rate source is picked by a company INI setting. Key handlers limit what can be typed, and
 * two KeyDown handlers open a modal keyword pick list for delivery fields. GST_Fuction reads the
 * quantity, rate, discount and tax boxes and writes the totals back into read-out boxes. It runs
 * whenever pieces or the PCS/MTRS choice change. Selected ids are kept in Program.oGlobal and
 * cleared when the form closes, and every caught error is shown and written to the exception log
 * through the shared LogMessage field.
 */
using ABM6_Item;
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        #region Events
        /// <summary>
        /// Runs when the item list selection changes. It publishes the chosen id globally, clears
        /// the colour list and size, and then loads the item's invoice data. Nothing else happens
        /// unless the selected id is positive.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                alstColorNew.Clear();
                txtsize.Text = "";

                if (alstItem.SelId > 0)
                {
                    DataTable dtItem = new DataTable();
                    string sItem_Rate;
                    // The INI value picks which id goes to ReadItemInvoice_dt with the item id.
                    // "5" uses the selected rate list, "2" the customer and "4" the agent. "1" and
                    // any other value pass 0. If the key is missing, it defaults to "1".
                    sItem_Rate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long Id = 0;
                    if (sItem_Rate == "5")
                    {
                        Id = ((AmisysItem)cmbratelist.SelectedItem).Value;  //ItemRateList
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        // The body runs only when the table has rows, and it always reads row 0.
                        // An empty table leaves txtRate at its previous value. A CRate above zero
                        // wins over IM_SRate1. For example, CRate 120 with IM_SRate1 150 gives
                        // 120, and CRate 0 gives 150. A CRate that is not numeric makes
                        // double.Parse throw, and the catch handles it.
                        for (int i = 0; i < dtItem.Rows.Count; i++)
                        {

                            if (double.Parse(dtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtItem.Rows[0]["IM_SRate1"].ToString(); ;
                            }
                        }
                    }
                    else if (sItem_Rate == "2")
                    {
                        Id = alstcustomerNew.SelId;
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dtItem.Rows.Count; i++)
                        {
                            if (double.Parse(dtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtItem.Rows[0]["IM_SRate1"].ToString(); ;
                            }
                        }
                    }
                    else if (sItem_Rate == "4")
                    {
                        Id = alstAgent.SelId;
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dtItem.Rows.Count; i++)
                        {
                            if (double.Parse(dtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtItem.Rows[0]["IM_SRate1"].ToString(); ;
                            }
                        }
                    }
                    else if (sItem_Rate == "1")
                    {
                        // For type "1" and for unknown types the id stays 0, and only IM_SRate1 is
                        // used. CRate is never consulted here.
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dtItem.Rows.Count; i++)
                        {
                            txtRate.Text = dtItem.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dtItem.Rows.Count; i++)
                        {
                            txtRate.Text = dtItem.Rows[0]["IM_SRate1"].ToString(); ;
                        }
                    }

                    // Copies HSN id and text, unit name and the PCS/MTRS mode from row 0. The mode
                    // is MTRS, item index 1, only when IM_UnitId matches the global metres unit
                    // id, and PCS, index 0, otherwise. Setting cmbPCSMtrs.Text can change its
                    // selected index, which raises cmbPCSMtrs_SelectedIndexChanged and so reruns
                    // GST_Fuction.
                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dtItem.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtItem.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dtItem.Rows[0]["UnitName"].ToString();
                        if (dtItem.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString(); //"MTRS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString(); //"PCS";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Configures the list before it opens. It sets the screen position relative to gbWork, a
        /// fixed 420 by 350 size, the company object, the group number taken from the global group
        /// and the INI section name it reads.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGRBarcodeNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Builds the next invoice number. The prefix comes from the AM_Prefix column of the
        /// selected cmbSales row, and the tax type from cmbtaxtype's value. GetInvNoTypeWise
        /// returns the raw number, which is parsed as an int and passed to GetInvoiceNumber for the
        /// displayed form. Unlike the other handlers, a failure here is only shown in a message box
        /// and is not logged.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView row = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = row.Row;
                string Prefix = dr["AM_Prefix"].ToString();
                txtPrefix.Text = Prefix;
                Int64 TaxType = Int64.Parse(cmbtaxtype.SelectedValue.ToString());

                txtPrefix.Text = Prefix;
                string prefix2 = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefix2, "", TaxType));
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the modal frmList on keyword list 2 and puts the picked item's text into
        /// txtDeliveryAt. A letter key seeds the list's search text with that letter, and Enter
        /// sets EnterKeyPressed. Any other key still opens the list, with no seed text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSelAccount;
                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "City";
                objList.intKeyNo = 2;

                // KeyValue is compared with the A to Z key codes, so only letter keys seed
                // InputText. Digits and other keys leave it at whatever frmList starts with.
                if ((e.KeyValue >= Convert.ToInt32(Keys.A) && e.KeyValue <= Convert.ToInt32(Keys.Z)))
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                // Each Keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returns them.
                List<Keyword> myAccKeyword = Program.ObjKeywordDL.FillList(objList.intKeyNo);

                List<AmisysItem> AccList = new List<AmisysItem>();
                for (int j = 0; j < myAccKeyword.Count; j++)
                {
                    AccList.Add(new AmisysItem(myAccKeyword[j].KeyValue__Z_KeyValue, myAccKeyword[j].GrpNo__Z_GrpNo));
                }

                objList.Myitems = AccList;

                objList.X_Axis = gbWork.Location.X + 650;
                objList.Y_Axis = gbWork.Location.Y + 45;
                objList.W_Width = 300;
                objList.H_Height = 350;

                if (e.KeyCode == Keys.Return) objList.EnterKeyPressed = true;
                else objList.EnterKeyPressed = false;
                objList.ShowDialog();

                objSelAccount = objList.SelItem;
                txtDeliveryAt.Text = objSelAccount.Text;

                // After the pick, TAB moves focus on so typing can continue in the next field.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the characters '0' to '9' (codes 48 to 57) and backspace (code 8). Every
        /// other typed character is swallowed by setting Handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57)) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digits-and-backspace filter as the payment-days box, so the invoice number
        /// box takes whole numbers only from the keyboard.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57)) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell currCell = dataGridView1.CurrentCell;

                int noofrows = dataGridView1.Rows.Count;
                int colindx = currCell.ColumnIndex; int rowindx = currCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Edit handlers are attached only for the column 34 editor, the last row, or rows
                // whose column 10 value is not "I"; a null in column 10 is read as an empty string.
                // The grid reuses editor controls, so earlier handlers are removed first.
                if (colindx == 34 || rowindx == noofrows - 1 || Convert.ToString(dataGridView1[10, rowindx].Value) != "I")
                {
                    // Column 3 gets the AllowAll key handler and column 34 gets
                    // CheckKeyDigitForInvoice. Any other column's editor is left with neither,
                    // because both were removed above.
                    if (colindx == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (colindx == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the agent commission box from the account's AD_Comm column when the agent id is
        /// positive. A blank AD_Comm keeps whatever commission was already typed. An empty account
        /// table throws at Rows[0], and the catch handles it.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AccID = alstAgent.SelId;
                if (AccID > 0)
                {
                    DataTable dtAccount = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccID, ref dtAccount);
                    if (dtAccount.Rows[0]["AD_Comm"] != null && dtAccount.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtAccount.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the main date into the challan, LR and order date pickers. Any separate change to
        /// those is overwritten each time the main date moves.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four global selected ids so other screens do not see this form's choices. It
        /// also stores a fresh instance in Program.frmZGSalesReturnNew, since a closed form that
        /// was shown non-modally is disposed and cannot be shown again.
        /// </summary>
        private void frmGRBarcodeNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnNew = new frmGRBarcodeNew();
        }

        /// <summary>
        /// Opens the same modal pick list as the delivery-at box, but on keyword list 101 with the
        /// title "DeliveryBy". It is placed near txtTransport, and the picked text goes into
        /// txtDeliveryBy.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSelAccount;
                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "DeliveryBy";
                objList.Text = "DeliveryBy";
                objList.intKeyNo = 101;

                // Here KeyCode is compared instead of KeyValue, and any non-letter key sets the
                // search text to empty explicitly.
                if ((Convert.ToInt32(e.KeyCode)) >= Convert.ToInt32(Keys.A) && (Convert.ToInt32(e.KeyCode)) <= Convert.ToInt32(Keys.Z))
                {
                    objList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objList.InputText = "";
                }

                List<Keyword> myAccKeyword = Program.ObjKeywordDL.FillList(objList.intKeyNo);

                List<AmisysItem> AccList = new List<AmisysItem>();
                for (int j = 0; j < myAccKeyword.Count; j++)
                {
                    AccList.Add(new AmisysItem(myAccKeyword[j].KeyValue__Z_KeyValue, myAccKeyword[j].GrpNo__Z_GrpNo));
                }

                objList.Myitems = AccList;

                objList.X_Axis = gbWork.Location.X + 115;
                objList.Y_Axis = txtTransport.Location.Y - 5;
                objList.W_Width = 320;
                objList.H_Height = 350;

                if (e.KeyCode == Keys.Return) objList.EnterKeyPressed = true;
                else objList.EnterKeyPressed = false;
                objList.ShowDialog();

                objSelAccount = objList.SelItem;
                txtDeliveryBy.Text = objSelAccount.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes the transport name from the selected account's AD_Transport column and puts it
        /// into txtDeliveryBy. It does this only when the id is positive and the account table has
        /// a row.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string strHaste = alstHaste.SelText;
                long ID = alstHaste.SelId;
                if (ID > 0)
                {
                    DataTable dtAccount = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dtAccount);
                    if (dtAccount.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dtAccount.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors transport text into the delivery-by box on every change. Whichever of this, the
        /// list pick or the account lookup runs last decides the delivery-by value.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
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
            // Keys 61 "=" and 37 "%" choose the discount form. Once text holds "." the only extra
            // keys allowed are "=" and "%", while no marker is present. Once it holds "=" or "%",
            // only a "." is allowed, so at most one marker is typed through the keyboard.
            if (txtDiscper.Text.Contains("."))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && ((e.KeyChar != 61 && e.KeyChar != 37) || txtDiscper.Text.Contains("=") || txtDiscper.Text.Contains("%")))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("="))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("%"))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // With no marker yet, digits, backspace, '.', '=' and '%' are all accepted. For
                // example, "10" then "%" gives "10%". After that only digits, backspace and '.'
                // are accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61 && e.KeyChar != 37)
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

        /// <summary>
        /// Pieces and the PCS/MTRS choice recalculate the line at once. Changes to rate, metres,
        /// discount or tax boxes do not recalculate in the handlers shown here.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        #endregion

        #region GST-Calculation
        /// <summary>
        /// Recomputes the whole line from the text boxes. Blank boxes count as 0, and non-numeric
        /// text throws from double.Parse. The catch then shows and logs the error, and the read-out
        /// boxes not yet written keep their old values. Worked case in PCS mode: rate 250 and 4 pcs
        /// give 1000. A discount of "10" gives 100, so taxable is 900. CGST 2.5 gives 22.5, SGST
        /// 2.5 gives 22.5, and a blank IGST gives 0. Total GST is then 45 and the net is 945.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double dblPcs = 0, dblMtrs = 0, dblRate = 0, dblItemAmt = 0, dblDiscPer = 0, dblDiscAmt = 0,
                       dblTaxAmt, dblCGstPer = 0, dblCGstAmt = 0, dblSGstPer = 0, dblSGstAmt = 0, dblIGstPer = 0, dblIGstAmt = 0, dblTotGstAmt = 0;
                if (txtPcs.Text.ToString().Trim() != "") dblPcs = double.Parse(txtPcs.Text.ToString());
                if (txtMtrs.Text.ToString().Trim() != "") dblMtrs = double.Parse(txtMtrs.Text.ToString());
                if (txtRate.Text.ToString().Trim() != "") dblRate = double.Parse(txtRate.Text.ToString());

                // Only the exact text "PCS" multiplies by pieces. Any other text, including MTRS
                // or blank, multiplies by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dblItemAmt = dblRate * dblPcs;
                }
                else
                {
                    dblItemAmt = dblRate * dblMtrs;
                }

                // The item amount is rounded to 2 places with midpoint away from zero before the
                // discount and taxes are based on it. For example, 12.345 becomes 12.35.
                dblItemAmt = System.Math.Round(dblItemAmt, 2, System.MidpointRounding.AwayFromZero);
                txtTotal1.Text = dblItemAmt.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // A "%" suffix means a percentage of the item amount. This branch does not
                    // round, so 333.33 with "10%" gives 33.333. A box holding only "%" gives no
                    // discount.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string sampleNoSingleQuote = txtDiscper.Text.ToString();
                        sampleNoSingleQuote = sampleNoSingleQuote.Replace("%", string.Empty);
                        if (sampleNoSingleQuote.Trim().Length > 0)
                        {
                            dblDiscPer = double.Parse(sampleNoSingleQuote.ToString());
                            dblDiscAmt = (dblItemAmt * dblDiscPer) / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string sampleNoSingleQuote = txtDiscper.Text.ToString();
                        sampleNoSingleQuote = sampleNoSingleQuote.Replace("=", string.Empty);
                        if (sampleNoSingleQuote.Trim().Length > 0)
                        {
                            dblDiscAmt = double.Parse(sampleNoSingleQuote.ToString());
                        }
                    }
                    else
                    {
                        // Plain text is read as a percentage and rounded to 2 places. For example,
                        // 999.99 at 5 gives 49.9995, which rounds to 50.
                        dblDiscPer = double.Parse(txtDiscper.Text.ToString());
                        dblDiscAmt = (dblItemAmt * dblDiscPer) / 100;
                        dblDiscAmt = System.Math.Round(dblDiscAmt, 2, System.MidpointRounding.AwayFromZero);
                    }
                }

                txtDiscAmt.Text = dblDiscAmt.ToString();
                // Taxable amount is the item amount less the discount. All three tax amounts are
                // computed on this value, not on the item amount.
                dblTaxAmt = dblItemAmt - dblDiscAmt;
                txtTaxableAmt.Text = dblTaxAmt.ToString();

                // Each tax amount is its percentage of the taxable amount, rounded to 2 places on
                // its own. CGST, SGST and IGST are all summed, and nothing here stops IGST and
                // CGST/SGST from all being filled at once.
                if (txtcgstper.Text.ToString().Trim() != "") dblCGstPer = double.Parse(txtcgstper.Text.ToString());
                dblCGstAmt = (dblTaxAmt * dblCGstPer) / 100;
                dblCGstAmt = System.Math.Round(dblCGstAmt, 2, System.MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = dblCGstAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "") dblSGstPer = double.Parse(txtsgstper.Text.ToString());
                dblSGstAmt = (dblTaxAmt * dblSGstPer) / 100;
                dblSGstAmt = System.Math.Round(dblSGstAmt, 2, System.MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = dblSGstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "") dblIGstPer = double.Parse(txtIgstPer.Text.ToString());
                dblIGstAmt = (dblTaxAmt * dblIGstPer) / 100;
                dblIGstAmt = System.Math.Round(dblIGstAmt, 2, System.MidpointRounding.AwayFromZero);
                txtigstAmt.Text = dblIGstAmt.ToString();

                // The sum of the three rounded tax amounts is shown as total GST. The same
                // variable is then reused to hold taxable plus GST, which is shown as the net
                // amount.
                dblTotGstAmt = dblCGstAmt + dblSGstAmt + dblIGstAmt;
                txtTotalGST.Text = dblTotGstAmt.ToString();
                dblTotGstAmt = dblTaxAmt + dblTotGstAmt;
                txtNetAmt.Text = dblTotGstAmt.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
