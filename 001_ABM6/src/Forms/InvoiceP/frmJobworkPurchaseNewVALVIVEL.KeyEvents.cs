/*
 * Event handlers for a jobwork purchase entry form: they handle field entry, keyboard navigation,
 * pick lists, grid editing rules and the form's activation and closing. Pressing Enter is turned
 * into a Tab, and entering a text box selects its text. Key presses in the transport and delivery
 * boxes open a modal frmList of keyword entries and copy the chosen text back. Item, sales-account
 * and TDS selections fill the rate, unit, invoice-number and grid fields from the data-layer
 * objects. Most handlers share one pattern: on an exception they build the form-level LogMessage,
 * show it and write it to the exception log through Program.oGlobal.
 */
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using IxveRix.DataLayer;
using ABM6_Reference.DataLayer;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVALVIVEL : Form
    {
        /// <summary>
        /// Selecting all the text on entry means the first keystroke replaces the existing remark
        /// instead of being added to it.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (System.Exception ex)
            {
                // The message joins the form name, the running method's name taken through
                // reflection, and the exception's message and source; the handler shows it and
                // then logs it, so the exception never leaves the event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, System.EventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter arrives here as the character '\r'. The form receives KeyPress ahead of its
        /// controls only when KeyPreview is on.
        /// </summary>
        private void frmJobworkPurchaseNewVALVIVEL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Only Enter is changed; every other character passes through untouched, and the
                // Tab that is sent moves focus along the tab order.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab rule as the form handler, applied to the customer list control's own
        /// key presses.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // The list is placed at a fixed offset from the gbWork group box (230 across, 250
                // down), so it moves when the group box moves.
                alstItem.X_Axis = gbWork.Location.X + 230;
                alstItem.Y_Axis = gbWork.Location.Y + 250;

                // If cmbGroup has no selection, SelectedItem is null and this line throws; the
                // catch reports it, and the position set above is kept while the company object
                // and search flag are left unchanged.
                alstItem.GrpNo = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search flag stays a string taken straight from the ItemFilter key of the
                // Common section of the company INI file; "false" is passed as the last argument.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The whole grid is switched to read-only or editable each time a cell is entered, so the
        /// rule follows the current cell rather than any column setting.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowsCount = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int RowIdx = cell.RowIndex;

                // Editing is allowed only in column 34, not on the last row, and only when column
                // 10 of that row is not "I". Example: with 5 rows, entering column 34 on row 2
                // where column 10 holds "P" makes the grid editable, but "I" there locks it.
                // Because || stops early, column 10 is read only for column 34 cells above the
                // last row; a null value there throws, and ReadOnly keeps its previous state.
                if (col != 34 || RowIdx == (rowsCount - 1) || dataGridView1[10, RowIdx].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                string sGrpTransport;
                // The current text is saved before the dialog so it can be put back if the chosen
                // entry has no text.
                sGrpTransport = txtTransport.Text.ToString();
                Weldano.AmisysItem oAmisysSel;
                ABM_6.MDI.frmList frmListobj = new ABM_6.MDI.frmList();
                frmListobj.strKeyCode = "Transport";
                frmListobj.intKeyNo = 12;
                // KeyValue 65 to 90 is A to Z, so a letter key seeds the list's input with that
                // letter's key name; for example, pressing T passes "T". Any other key still opens
                // the list, with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListobj.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oKeyword = new List<ABM6_Item.Keyword>();
                // Keyword list 12 is turned into AmisysItem entries that carry the keyword text
                // and its group number.
                oKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> amItems = new List<AmisysItem>();
                for (int i = 0; i < oKeyword.Count; i++)
                {
                    amItems.Add(new AmisysItem(oKeyword[i].KeyValue__Z_KeyValue,oKeyword[i].GrpNo__Z_GrpNo));
                }
                frmListobj.Myitems = amItems;
                frmListobj.X_Axis = txtTransport.Location.X + 20;
                frmListobj.Y_Axis = txtTransport.Location.Y ;
                frmListobj.W_Width = 320;
                frmListobj.H_Height = 350;
                // The list is told whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                    frmListobj.EnterKeyPressed = true;
                else
                    frmListobj.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished with it.
                frmListobj.ShowDialog();
                oAmisysSel = frmListobj.SelItem;
                txtTransport.Text = oAmisysSel.Text;
                // SendKeys.Send does not wait for the Tab to be handled, so the restore step below
                // runs before focus leaves the box.
                SendKeys.Send("{TAB}");
                // When the chosen entry's text is empty, the text saved before the dialog is put
                // back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = sGrpTransport.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or below leaves the rate and unit untouched.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item oitem = new ABM6_Item.Item();
                    // Whatever numeric type SelId has, it is turned into a long by way of its
                    // text.
                    oitem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A zero sale rate does not overwrite the rate box, so a value already typed
                    // there stays.
                    if (oitem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = oitem.SaleRate1__IM_SRate1.ToString();
                    }

                    // Every unit entry is checked and the loop does not stop on a match, so the
                    // last match wins. With no match, the unit text stays as it was.
                    for (int i = 0; i < cmbUnit.Items.Count; i++)
                    {
                        Weldano.AmisysItem amLook = new Weldano.AmisysItem();
                        amLook = (Weldano.AmisysItem)cmbUnit.Items[i];
                        if (amLook.Value == oitem.UnitId__IM_UnitId)
                        {
                            cmbUnit.Text = amLook.Text;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboUnit()
        {
            try
            {
                // The combo is cleared first, so calling this again rebuilds the list instead of
                // adding duplicates. Each entry shows the unit code and carries the unit id as its
                // value.
                cmbUnit.Items.Clear();
                if (Program.lstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < Program.lstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(Program.lstUnitMaster[i].UnitCode__UM_UnitCode.ToString(), Program.lstUnitMaster[i].UnitID__UM_Id));
                    }
                    // The second entry becomes the default text. With exactly one unit, index 1 is
                    // out of range and the exception is reported after that single unit has been
                    // added; with no units the combo stays empty.
                    cmbUnit.Text = cmbUnit.Items[1].ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires each time the form becomes the active window, not only the first time it
        /// is shown, so every step here runs again whenever the user returns to the form.
        /// </summary>
        private void frmJobworkPurchaseNewVALVIVEL_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc now clicks btnCancel.
                this.CancelButton = btnCancel;
                AddColumns();
                // Controls are cleared after the columns are added and before focus is set, so the
                // user starts on empty fields.
                Clear_Controls();
                // The match is exact and case-sensitive: only "New" focuses the customer list, and
                // any other value, null included, focuses the LR number.
                if(SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                
                // The total and P boxes are styled after the clear step, so the maroon bold
                // right-aligned look is applied again on every activation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();
                // The stock-save flag is taken from the StockSaveFlag key of the
                // PurchasejobworkNew section, with "T" passed as the last argument.
                ProcessStockSaveFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");

                // The start of the method is written with WriteFormLog and the end with WriteLog.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, System.EventArgs e)
        {
            try
            {
                // Selecting all on entry lets a new quantity replace the old one.
                txtMeterQty.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, System.EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void cmbsales_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The sales combo's value is read as an int account id; a non-numeric value throws
                // and the invoice boxes are not changed.
                int cmp = Int32.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail obj = new ABM6_Account.AccountDetail();
                obj = ObjPurchaseDL.Read(cmp);
                // The account's first contact-person field is used as the invoice prefix, which
                // then picks the next invoice number.
                txtPrefix.Text = obj.ContactPerson1__AD_CtPerson1;
                string pref = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(pref));
                // The number goes through the text box and is parsed back to int, so the formatted
                // invoice number is built from exactly what is shown in txtInvNo.
                int inv = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(inv);

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oAmisysSel;
                ABM_6.MDI.frmList frmListobj = new ABM_6.MDI.frmList();
                frmListobj.strKeyCode = "DeliveryAt";
                // Keyword list 11 feeds this pick list, in the same way list 12 feeds the
                // transport box.
                frmListobj.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListobj.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oKeyword = new List<ABM6_Item.Keyword>();
                oKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> amItems = new List<AmisysItem>();
                for (int i = 0; i < oKeyword.Count; i++)
                {
                    amItems.Add(new AmisysItem(oKeyword[i].KeyValue__Z_KeyValue,oKeyword[i].GrpNo__Z_GrpNo));
                }

                frmListobj.Myitems = amItems;
                // The list is placed from the gbWork group box (650 across, 20 down), not from the
                // delivery box itself.
                frmListobj.X_Axis = gbWork.Location.X + 650;
                frmListobj.Y_Axis = gbWork.Location.Y + 20 ;
                frmListobj.W_Width = 300;
                frmListobj.H_Height = 350;
                frmListobj.ShowDialog();
                oAmisysSel = frmListobj.SelItem;
                // Unlike the transport handler, this one saves no earlier text, sends no Tab and
                // does not set EnterKeyPressed, so the chosen text, even empty, replaces the box
                // contents.
                txtDeliveryAt.Text = oAmisysSel.Text;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void label16_Click(object sender, System.EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void alstSupp_ShowList()
        {
            try
            {
                // The supplier list is placed just right of its own control and given a fixed 500
                // by 500 size.
                alstSupp.X_Axis = alstSupp.Location.X + 30;
                alstSupp.Y_Axis = alstSupp.Location.Y;
                alstSupp.W_Width = 500;
                alstSupp.H_Height = 500;

                // Only accounts in the global supplier group are offered; the group number is
                // passed as a string.
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTDS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string sgrp;
                string sid;
                // The selected TDS entry's Text2 goes to grid column 34 and its Value to column 4.
                sgrp = ((Weldano.AmisysItem)(cmbTDS.SelectedItem)).Text2.ToString();
                sid = ((Weldano.AmisysItem)(cmbTDS.SelectedItem)).Value.ToString();
                blnGridChanged = false;
                // The grid is marked as changed before any cell is written.
                blnGridChanged = true;
                // The target row is counted from the end of the grid: 14 rows up, or 28 rows up
                // when that row is hidden. Example: with 40 rows, row 26 is used if visible,
                // otherwise row 12. With too few rows the index is out of range.
                int rowsCnt = dataGridView1.Rows.Count - 14;
                if (dataGridView1.Rows[rowsCnt].Visible)
                {
                    dataGridView1[4, rowsCnt].Value = sid.ToString();
                    dataGridView1[34, rowsCnt].Value = sgrp;
                }
                else
                {
                    rowsCnt = dataGridView1.Rows.Count - 28;
                    dataGridView1[4, rowsCnt].Value = sid.ToString();
                    dataGridView1[34, rowsCnt].Value = sgrp;
                }
            }
            catch (System.Exception ex)
            {
                // This catch only logs, with no message box, so a failure here goes unseen by the
                // user.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Both dependent dates follow the main date. Setting their Value raises their own
                // ValueChanged events when it differs, and any date entered by hand is overwritten
                // the next time the main date changes.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowsCount = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int RowIdx = cell.RowIndex;
                // Column 34 and the last row pass at once; other cells pass only when column 10 is
                // not "I". Column 10 is not read for column 34, and a null there throws for the
                // other columns.
                if (col == 34 || RowIdx == (rowsCount - 1) || dataGridView1[10, RowIdx].Value.ToString() != "I")
                {
                    // Column 3's editor accepts any key, while column 34's editor is limited by
                    // the invoice digit check.
                    if (col == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }

                    if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Character codes 48 to 57 are the digits 0 to 9 and 8 is Backspace; any other key
                // is marked handled so it never reaches the box. Text pasted in does not pass
                // through KeyPress.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Same digits-and-Backspace rule as the invoice number box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by reference together with the event args, and the validation
                // result is left to KeyPressValidation.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmJobworkPurchaseNewVALVIVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The four global selection ids go back to zero so the next form does not start with
            // this one's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance replaces the program-level reference, so the next opening through it
            // gets a fresh form; its constructor runs at close time. This handler has no catch, so
            // an exception here is not logged.
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseNewVALVIVEL();
        }

        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
