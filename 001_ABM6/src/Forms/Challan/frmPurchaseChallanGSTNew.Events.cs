/*
 * Handles the keyboard, grid and date events of a purchase challan entry form and recalculates its
 * GST figures. The transport and delivery-city fields open a modal pick list filled from a keyword
 * group and copy the chosen text back. Picking an item fills its rate, HSN code, unit and PCS/Mtrs
 * mode from a data-layer query, and an INI setting decides which account's rate is used.
 * GST_Fuction recalculates the entry text boxes and GST_Fuction_Grid recalculates grid rows marked
 * "I"; both apply CGST, SGST and IGST percentages to a taxable amount, round to two decimals, and
 * zero every tax for an unregistered party without reverse charge. Selection ids are shared
 * through Program.oGlobal and are cleared when the form closes.
 */
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanGSTNew : Form
    {

        #region Textbox event

        /// <summary>
        /// Turns Enter into a Tab keystroke, so Enter moves focus to the next control on the form.
        /// </summary>
        private void frmPurchaseChallanGSTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exc)
            {
                // The same pattern repeats in most handlers here: it builds a message of the form
                // name, the current method name, the exception text and its source, shows it to
                // the user and writes it to the shared exception log. The handler then returns
                // normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item lookup before it opens: sets the screen position relative to gbWork,
        /// the group filter taken from cmbGroup and the search mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // Requires cmbGroup to hold a selected AmisysItem; if nothing is selected the cast
                // or the Value access throws and the catch below reports it.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The filter flag is read as text from the company INI file and defaults to
                // "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Controls which grid cells can be edited. The grid is made read-only first and is only
        /// unlocked in two cases: column 0 of the second-to-last row (the temporary entry row), and
        /// column 34 of a row whose column 10 is not "I". The last row stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == (dataGridView1.Rows.Count - 1))
                {
                }
                else
                {
                    if ((e.RowIndex == (dataGridView1.Rows.Count - 2)) && e.ColumnIndex == 0)//Temp row
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        // Column 10 holds the row type; an empty or null value leaves the grid
                        // read-only.
                        if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                // The offsets work out to columns 28, 29, 41, 48, 46 and 50.
                                // Nothing happens in this branch, so rows marked "I" keep the grid
                                // read-only whatever column is entered.
                                if ((e.ColumnIndex == Convert.ToInt32(30 - 2) || e.ColumnIndex == Convert.ToInt32(31 - 2) || e.ColumnIndex == Convert.ToInt32(43 - 2)
                                    || e.ColumnIndex == Convert.ToInt32(50 - 2)
                                    || e.ColumnIndex == Convert.ToInt32(48 - 2)
                                    || e.ColumnIndex == Convert.ToInt32(52 - 2)
                                    ))
                                {
                                }
                            }
                            else
                            {
                                // 36 - 2 is column 34, so both colour lines below address the same
                                // cell and it ends with LightSeaGreen as its selection colour.
                                if (e.ColumnIndex == Convert.ToInt32(36 - 2))
                                {
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the pick list for keyword group 12 (transport) on any key press and writes the
        /// chosen entry into txtTransport.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmList1 = new ABM_6.MDI.frmList();
                frmList1.strKeyCode = "Transport";
                frmList1.Text = "Transport";
                frmList1.intKeyNo = Convert.ToInt32("12");
                // Keys.A and Keys.Z are 65 and 90. A letter key becomes the list's starting text,
                // for example pressing K passes "K".
                if (e.KeyValue >= Convert.ToInt32((char)Keys.A) && e.KeyValue <= Convert.ToInt32((char)Keys.Z))
                {
                    frmList1.InputText = e.KeyCode.ToString();
                }

                // This repeats the test above on KeyCode and decides the final value: letters keep
                // their key name and every other key sends an empty search text.
                if (Convert.ToInt32(e.KeyCode) >= Convert.ToInt32((char)Keys.A) && Convert.ToInt32(e.KeyCode) <= Convert.ToInt32((char)Keys.Z))
                {
                    frmList1.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList1.InputText = "";
                }
                List<ABM6_Item.Keyword> keywordslist = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem holding its value and group number, which is
                // the item type the pick list displays.
                keywordslist = Program.ObjKeywordDL.FillList(frmList1.intKeyNo);
                List<Weldano.AmisysItem> Ml = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keywordslist.Count; i++)
                {
                    Ml.Add(new Weldano.AmisysItem(keywordslist[i].KeyValue__Z_KeyValue, keywordslist[i].GrpNo__Z_GrpNo));
                }
                frmList1.Myitems = Ml;
                frmList1.X_Axis = gbWork.Location.X + 115;
                frmList1.Y_Axis = txtTransport.Location.Y - 5;
                frmList1.W_Width = 320;
                frmList1.H_Height = 350;
                // Tells the list whether it was opened by Enter rather than by typing a letter.
                if (e.KeyCode == Keys.Enter)
                    frmList1.EnterKeyPressed = true;
                else
                    frmList1.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes. SelItem is read afterwards and its Text
                // replaces the field, then focus moves on with a Tab.
                frmList1.ShowDialog();
                Weldano.AmisysItem  iModel  = frmList1.SelItem;
                txtTransport.Text = iModel.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        /// <summary>
        /// Runs when the item lookup selection changes. It publishes the selected id globally and,
        /// for a real item (id above 0), loads its rate, HSN code, unit and PCS/Mtrs mode.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {

                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {

                    DataTable dt = new DataTable();
                    // ItemRateType picks whose rate is fetched. "5" queries with account 0 but
                    // still prefers CRate, "2" uses the selected customer's account, "4" uses the
                    // selected agent's account, and "1" or any other value takes only the item's
                    // purchase rate IM_PRate1. The default is "1".
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long AcCode = 0;

                    if (ItemRateType == "5")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AcCode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Each pass of these loops reads row 0, so when the query returns any
                            // rows txtRate gets row 0's value. With no rows, txtRate keeps its
                            // previous text.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                // A positive account-specific CRate wins; zero or a negative value
                                // falls back to IM_PRate1. For example, CRate 0 and IM_PRate1 45.5
                                // give a rate of 45.5.
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "2")
                    {
                        AcCode = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AcCode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "4")
                    {
                        AcCode = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AcCode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "1")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AcCode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AcCode, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        // Copies the HSN id and text into the HSN lookup and the unit name into
                        // cmbUnit, again from row 0 only.
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        // The item's unit id is compared as text with the global metres unit id. A
                        // match selects the second entry of cmbPCSMtrs (metres mode) and anything
                        // else selects the first. Changing this selection can raise
                        // SelectedIndexChanged and so rerun GST_Fuction.
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the next challan number and its formatted invoice number. The prefix is always
        /// "PC".
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                string Prefix = "PC";
                txtPrefix.Text = Prefix;
                txtPrefix.Text = Prefix;
                string AcNo = txtPrefix.Text;
                int month = 0;
                int day = 0;
                // Month and day stay 0 unless numbering is date-wise. In that case the picked
                // date's month and day are passed, so the series the data layer returns depends on
                // the challan date.
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }

                int InvNo = ObjChallanPDL.GetInvNoTypeWise(AcNo, 0, month, day);
                txtInvNo.Text = InvNo.ToString();
                // The numeric number from the previous call is turned into the display invoice
                // number, using the "PurchaseChallanItemNew" setting name and the challan date.
                txtInvoiceNo.Text = ObjChallanPDL.GetInvoiceNumber(InvNo, "PurchaseChallanItemNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, errors here are only shown and are not written to the
                // exception log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Works like txtTransport_KeyDown but uses keyword group 2 (city). A non-letter key leaves
        /// the list's start text at whatever frmList sets by default, instead of forcing it to an
        /// empty string.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmList1 = new ABM_6.MDI.frmList();
                frmList1.strKeyCode = "City";
                frmList1.intKeyNo = Convert.ToInt32("2");
                if (e.KeyValue >= Convert.ToInt32((char)Keys.A) && e.KeyValue <= Convert.ToInt32((char)Keys.Z))
                {
                    frmList1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keywordslist = new List<ABM6_Item.Keyword>();
                keywordslist = Program.ObjKeywordDL.FillList(frmList1.intKeyNo);
                List<Weldano.AmisysItem> Ml = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keywordslist.Count; i++)
                {
                    Ml.Add(new Weldano.AmisysItem(keywordslist[i].KeyValue__Z_KeyValue, keywordslist[i].GrpNo__Z_GrpNo));
                }
                frmList1.Myitems = Ml;
                frmList1.X_Axis = gbWork.Location.X + 650;
                frmList1.Y_Axis = gbWork.Location.Y + 45;
                frmList1.W_Width = 300;
                frmList1.H_Height = 350;
                if (e.KeyCode == Keys.Enter)
                {
                    frmList1.EnterKeyPressed = true;
                }
                else
                {
                    frmList1.EnterKeyPressed = false;
                }

                frmList1.ShowDialog();
                Weldano.AmisysItem iModel = frmList1.SelItem;

                txtDeliveryAt.Text = iModel.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        /// <summary>
        /// Accepts only digits 0-9 and backspace (char 8) in the challan number box; every other
        /// key is swallowed.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// DataGridView reuses its editing control between cells, so both key filters are removed
        /// before one is attached. Without this, handlers would pile up as the user moves from cell
        /// to cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int totalrowcount = dataGridView1.Rows.Count;
                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 always qualifies. Any column also qualifies on the last row or on rows
                // whose column 10 is not "I". Within those, only column 3 (any key allowed) and
                // column 34 (invoice digit check) get a filter.
                if ((ColumnIndex == 34 || RowIndex == (totalrowcount - 1) || Convert.ToString(dataGridView1[10, RowIndex].Value) != "I"))
                {
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void cmbSales_Click(object sender, EventArgs e)
        {


        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {

        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {

        }
        #region DateTimePicker

        /// <summary>
        /// Keeps the customer reference date and the order date equal to the challan date. When
        /// numbering is date-wise it also fetches a new number for the new date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpcustrefdate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids held in Program.oGlobal. It
        /// then replaces the shared form instance with a new one, so the next opening does not
        /// reuse the closed form.
        /// </summary>
        private void frmPurchaseChallanGSTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallanPurchaseNew = new frmPurchaseChallanGSTNew();
        }

        /// <summary>
        /// When the company INI has ItemLeave set to "T" (default "F"), leaving the item lookup
        /// jumps straight to the pieces box.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            string ItemLeave = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGChallanNew", "ItemLeave", "F");
            if (ItemLeave == "T")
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

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Lets the discount box hold a percentage or a flat amount. '=' (61) marks a flat amount
        /// and '%' (37) a percentage, and both may appear once. The branches are tested in order on
        /// the whole current text, not on the caret position.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A decimal point is already present: digits, backspace, '=' and '%' are allowed, but
            // a second '.' is blocked. Text that holds both '.' and '=' is still handled by this
            // branch.
            if (txtDiscper.Text.Contains("."))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 61 && e.KeyChar != 37)//61 - '='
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
                // A flat-amount marker is present: digits, backspace and '.' are allowed, so
                // neither '%' nor a second '=' can be added.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                // No marker and no decimal point yet: digits, backspace, '.', '=' and '%' are all
                // allowed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != 46) && e.KeyChar != 61 && e.KeyChar != 37)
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
        /// Only pieces and the PCS/Mtrs choice trigger the recalculation from this file; the other
        /// boxes are limited to numeric keys here.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Recalculates the entry line. Amount = rate times pieces or metres, less the discount,
        /// gives the taxable amount; the three GST percentages are applied to it, and net = taxable
        /// plus total GST. Example: 10 PCS at 12.5 gives 125; a discount of "10%" gives 12.5, so
        /// taxable is 112.5; CGST 2.5% gives 2.8125, rounded to 2.81; with SGST also 2.5% and IGST
        /// empty, total GST is 5.62 and net is 118.12.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

                double Pcs = 0.00, Mtrs = 0.00, Rate = 0.00, Amount = 0.00, Discper = 0.00, DiscAmt = 0.00, TaxableAmt = 0.00,
                    CGSTper = 0.00, SGSTper = 0.00, IGSTper = 0.00, CGSTAmt = 0.00, SGSTAmt = 0.00, IGSTAmt = 0.00, TotalAmt = 0.00;

                // A blank box counts as 0. Non-numeric text makes double.Parse throw, and the
                // catch below reports it, leaving the later boxes unchanged.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = double.Parse(txtRate.Text.ToString());
                }
                // Pieces are used only when the combo text is exactly "PCS"; any other text,
                // including empty, multiplies by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Amount = Rate * Pcs;
                }
                else
                {
                    Amount = Rate * Mtrs;
                }
                // Rounds half away from zero to two decimals, so 2.345 becomes 2.35 instead of the
                // banker's 2.34.
                Amount = Math.Round(Amount, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Amount.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string strDisc;
                    // "10%" gives 10 percent of the amount, left unrounded. "=50" gives a flat
                    // discount of 50. A bare number such as "10" is also a percentage but is
                    // rounded to two decimals. A lone "%" or "=" leaves the discount at 0.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        strDisc = txtDiscper.Text.ToString();
                        strDisc = strDisc.Replace("%", string.Empty);
                        if (strDisc.Trim().Length > 0)
                        {
                            Discper = double.Parse(strDisc.ToString());
                            DiscAmt = Amount * Discper / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        strDisc = txtDiscper.Text.ToString();
                        strDisc = strDisc.Replace("=", string.Empty);
                        if (strDisc.Trim().Length > 0)
                        {
                            DiscAmt = double.Parse(strDisc.ToString());
                        }
                    }
                    else
                    {
                        Discper = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = Amount * Discper / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = DiscAmt.ToString();
                TaxableAmt = Amount - DiscAmt;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                
                #region GST
                // An unregistered party without reverse charge pays no GST: every tax box is set
                // to 0 and the percentage boxes are ignored, so net equals taxable.
                if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                {
                    txtcgstAmt.Text = CGSTAmt.ToString();
                    txtsgstAmt.Text = SGSTAmt.ToString();
                    txtigstAmt.Text = IGSTAmt.ToString();
                    TotalAmt = CGSTAmt + SGSTAmt + IGSTAmt;
                    txtTotalGST.Text = TotalAmt.ToString();
                    TotalAmt = TaxableAmt + TotalAmt;
                    txtNetAmt.Text = TotalAmt.ToString();

                }

                else
                {
                    // Each tax is computed on the same taxable amount and rounded on its own. The
                    // total GST is the sum of the rounded parts, so it can differ by a paisa from
                    // rounding the combined rate.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CGSTper = double.Parse(txtcgstper.Text.ToString());
                    }
                    CGSTAmt = TaxableAmt * CGSTper / 100;
                    CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = CGSTAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SGSTper = double.Parse(txtsgstper.Text.ToString());
                    }
                    SGSTAmt = TaxableAmt * SGSTper / 100;
                    SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = SGSTAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        IGSTper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    IGSTAmt = TaxableAmt * IGSTper / 100;
                    IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = IGSTAmt.ToString();

                    TotalAmt = CGSTAmt + SGSTAmt + IGSTAmt;
                    txtTotalGST.Text = TotalAmt.ToString();
                    TotalAmt = TaxableAmt + TotalAmt;
                    txtNetAmt.Text = TotalAmt.ToString();
                }
                #endregion
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same GST rules to every grid row whose column 10 is "I". Columns used: 45
        /// taxable amount, 46/48/50 CGST/SGST/IGST percent, 47/49/51 their amounts, 52 total GST,
        /// 55 net. Results are stored back as strings.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToString(dataGridView1[10, i].Value) == "I")
                    {
                        double TaxableAmt = 0.00, CGSTper = 0.00, SGSTper = 0.00, IGSTper = 0.00, CGSTAmt = 0.00, SGSTAmt = 0.00, IGSTAmt = 0.00, TotalAmt = 0.00;

                        // The taxable value must be present. A null cell or non-numeric text
                        // throws here, the catch ends the whole loop, and later rows keep their
                        // old figures.
                        TaxableAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());//TaxableAmt

                        // The registration check uses the header controls, so every item row
                        // follows the party's status rather than a per-row flag.
                        if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                        {
                            dataGridView1[47, i].Value = CGSTAmt.ToString();
                            dataGridView1[49, i].Value = SGSTAmt.ToString();
                            dataGridView1[51, i].Value = IGSTAmt.ToString();
                            TotalAmt = CGSTAmt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, i].Value = TotalAmt.ToString();
                            TotalAmt = TaxableAmt + TotalAmt;
                            dataGridView1[55, i].Value = TotalAmt.ToString();
                        }

                        else
                        {
                            // A blank or missing percentage cell counts as 0%, which gives a zero
                            // amount for that tax.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                CGSTper = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            CGSTAmt = TaxableAmt * CGSTper / 100;
                            CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = CGSTAmt.ToString();

                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                SGSTper = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            SGSTAmt = TaxableAmt * SGSTper / 100;
                            SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = SGSTAmt.ToString();

                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                IGSTper = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            IGSTAmt = TaxableAmt * IGSTper / 100;
                            IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = IGSTAmt.ToString();


                            TotalAmt = CGSTAmt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, i].Value = TotalAmt.ToString();
                            TotalAmt = TaxableAmt + TotalAmt;
                            dataGridView1[55, i].Value = TotalAmt.ToString();
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
