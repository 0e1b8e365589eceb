/*
 * Handles keyboard, focus and selection events for a jobwork purchase entry form. Enter is turned
 * into Tab, and some text boxes accept digits only. Keystrokes in the transport and delivery boxes
 * open pick lists built from keyword lists. The invoice number is built from the chosen purchase
 * account and date, and the TDS account and percentage are written into fixed rows of the invoice
 * grid before it is recalculated. Most handlers share one error path that builds LogMessage, shows
 * it and writes it to the exception log. The TDS handlers only log, and a few handlers have no try
 * block at all. Shared state lives in form fields such as blnGridChanged and blnDateWiseNumber and
 * in Program-wide statics.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using ABM6_Account;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.MDI;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNew : System.Windows.Forms.Form
    {
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ formName ~ methodName() : message Source :
                // source", with the method name read by reflection at run time. It is shown in a
                // message box and then written to the exception log, so the user sees the same
                // text that is logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key character 13 is Enter; sending a Tab keystroke moves focus to the next control in
        /// tab order, so Enter steps through the form field by field.
        /// </summary>
        private void frmJobworkPurchaseNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same Enter-to-Tab step to the customer list, so Enter also moves on from
        /// this list.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item list before it opens. The list is placed relative to the gbWork group
        /// box, limited to the group chosen in cmbGroup, and searches per the company INI
        /// ItemFilter flag, which defaults to "false" when missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 230;
                alstItem.Y_Axis = gbWork.Location.Y + 250;

                // If cmbGroup has no selection, the cast yields null and .Value throws. The catch
                // reports it and skips the remaining assignments.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the read-only state of the whole grid on every cell entry, so editability
        /// always follows the cell the user is on.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oDGVC = dataGridView1.CurrentCell;

                int numberOfRows = dataGridView1.Rows.Count;
                int columnIndex = oDGVC.ColumnIndex;
                int rowIndex = oDGVC.RowIndex;

                // && binds tighter than ||, so the grid locks when the column is neither 3 nor 34,
                // when the row is the last one, or when column 10 holds "I". Example: column 34 of
                // row 5 in a 30-row grid with "A" in column 10 stays editable. A null in column 10
                // throws here, but only when the first two tests are false.
                if (columnIndex != 3 && columnIndex != 34 || rowIndex == numberOfRows - 1 || dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in this box opens the keyword pick list for keyword number 12, not
        /// just letters. The current text is saved first so it can be put back if the pick comes
        /// back empty.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string sTransport = txtTransport.Text.ToString();
                AmisysItem oItem;
                frmList f = new frmList();
                f.strKeyCode = "Transport";
                f.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z, and their key name seeds the list's
                // search text, so typing "R" starts the list filtered on R.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> l = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> i = new List<AmisysItem>();
                for (int j = 0; j < l.Count; j++)
                {
                    // Each keyword becomes an AmisysItem built from its keyword value and group
                    // number.
                    i.Add(new AmisysItem(l[j].KeyValue__Z_KeyValue, l[j].GrpNo__Z_GrpNo));
                }
                f.Myitems = i;

                f.X_Axis = txtTransport.Location.X + 20;
                f.Y_Axis = txtTransport.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;

                // Passes on whether the list was opened with Enter, so frmList can treat that case
                // apart from a typed letter.
                if (e.KeyCode == Keys.Return)
                    f.EnterKeyPressed = true;
                else
                    f.EnterKeyPressed = false;

                // ShowDialog is modal, so SelItem is read only after the user closes the list.
                f.ShowDialog();
                oItem = f.SelItem;

                txtTransport.Text = oItem.Text;

                SendKeys.Send("{TAB}");

                // An empty pick would otherwise wipe the field; the text saved before the list
                // opened is restored instead.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = sTransport.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the item list holds a real selection (id above zero), reads that item and copies
        /// its first sale rate into txtRate. A zero rate leaves txtRate as it was, so a typed rate
        /// is not overwritten by 0.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item x = new ABM6_Item.Item();
                if (alstItem.SelId>0)
                {
                    x = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (x.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = x.SaleRate1__IM_SRate1.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated is raised every time the form becomes active again, so the theme, user rights,
        /// AddColumns and Clear_Controls all rerun on each activation, not only on first show.
        /// </summary>
        private void frmJobworkPurchaseNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel;

                AddColumns();
               
                Clear_Controls();

                // A new entry starts at the customer list; any other SaveFlag value starts at the
                // LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // The total and P boxes are forced enabled and editable, in bold maroon Calibri
                // 10, with the total right-aligned, whatever the theme or user rights set above.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign= System.Windows.Forms.HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();

                // Reads the stock save flag from the company INI section PurchasejobworkNew and
                // falls back to "T" when the key is missing.
                ProcessStockSaveFlag= ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the purchase account changes the prefix and series, so the invoice number is
        /// rebuilt.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no try block, so any failure surfaces in the caller's catch; both callers shown
        /// here, the account and date handlers, catch it. If cmbsales has no selection, the cast
        /// gives null and .Value throws.
        /// </summary>
        public  void Get_InvNo()
        {
            int accId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

            ABM6_Account.AccountDetail oACD = new ABM6_Account.AccountDetail();
            // The selected account's ContactPerson1 field is what serves as the invoice prefix
            // below.
            oACD = ObjPurchaseDL.Read(accId);

            int day = 0;
            int month = 0;
            // Month and day stay 0 unless numbering is date-wise. In that case the date's month
            // and day are passed on, e.g. 14 March passes month 3 and day 14.
            if (blnDateWiseNumber)
            {
                month = dtpDate.Value.Month;
                day = dtpDate.Value.Day;

            }
            txtPrefix.Text = oACD.ContactPerson1__AD_CtPerson1;
            string Prefix1 = txtPrefix.Text;
            // The next number for the prefix goes into txtInvNo and is parsed straight back to an
            // int. A value that is not numeric would throw at the Convert.ToInt32 call.
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Prefix1, "", 0, month, day));
            int InvCount = Convert.ToInt32(txtInvNo.Text.ToString());
            // Formats the full invoice number from the count, the voucher type name
            // "PurchasejobworkNew" and the form date.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvCount, "PurchasejobworkNew", dtpDate.Value);
        }

        /// <summary>
        /// Works like the transport list but uses keyword list 11 and no Enter flag. The old text
        /// is not restored, so an empty pick clears the field.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                frmList f = new frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 11;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> l = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> i = new List<AmisysItem>();
                for (int j = 0; j < l.Count; j++)
                {
                    i.Add(new AmisysItem(l[j].KeyValue__Z_KeyValue, l[j].GrpNo__Z_GrpNo));
                }
                f.Myitems = i;

                // The list is placed relative to the gbWork group box, not to the text box itself.
                f.X_Axis = gbWork.Location.X + 650;
                f.Y_Axis = gbWork.Location.Y + 20;
                f.W_Width = 300;
                f.H_Height = 350;

                f.ShowDialog();
                oItem = f.SelItem;
                txtDeliveryAt.Text = oItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Places the supplier list next to its control at 500 by 500 and fills it with the
        /// accounts in the program's supplier group.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = alstSupp.Location.X + 30;
                alstSupp.Y_Axis = alstSupp.Location.Y;
                alstSupp.W_Width = 500;
                alstSupp.H_Height = 500;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Errors here are only logged, with no message box shown, as in fill_TDSPer.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                fill_TDSPer();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows no message box when it fails, only logs.
        /// </summary>
        public  void fill_TDSPer()
        {
            // This Fn is reset values in tds Perc grid,calculate total
            try
            {
                string TDSPerc = string.Empty;
                string TDSAccId = string.Empty;
                // Cleared while grid cells are written and set back to true just before
                // recalculation. If any step throws, the reset is skipped and the flag stays
                // false.
                blnGridChanged = false;

                //--Take tdsperc and tdsaccounid  from tdsgroup list which is selected
                if (cmbTDS.Items.Count > 0)
                {
                    // Text2 of the selected TDS group carries the default percentage and Value its
                    // account id. With an empty combo both stay empty strings and are still
                    // written below.
                    TDSPerc = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                    TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value.ToString();
                }

                //--if a supplier is selected then take TDS% from that supp
                if (alstCustomer.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        TDSPerc = dt.Rows[0]["AD_TDSPer"].ToString();
                    }
                }
                // The TDS rows sit at fixed offsets from the bottom: with 40 rows they are rows 26
                // and 12. The account id goes into column 4 of both, visible or not. With fewer
                // than 28 rows the index is negative and throws, which is only logged.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = TDSAccId.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = TDSAccId.ToString();
                // The INI TDSRow key, defaulting to "28", picks which of the two rows gets the
                // percentage in column 34. A hidden row is left unchanged.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "TDSRow", "28") == "28")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 28].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 28].Value = TDSPerc;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 14].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 14].Value = TDSPerc;
                    }
                }
                blnGridChanged = true;
                // Recalculates the invoice totals in place over the updated grid.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan and LR dates follow the invoice date, so any date set earlier is
                // overwritten when the invoice date moves.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;

                // Only date-wise numbering depends on the date, so only then is the number
                // rebuilt.
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the cell's editing control. Column 3 accepts any key and column
        /// 34 goes through the invoice digit check.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oDGVC = dataGridView1.CurrentCell;

                int numberOfRows = dataGridView1.Rows.Count;
                int columnIndex = oDGVC.ColumnIndex;
                int rowIndex = oDGVC.RowIndex;

                // The test runs on the current cell: column 34, the last row, or a row whose
                // column 10 is not "I". When only column 3 of an "I" row is being edited, no
                // filter is attached.
                if (columnIndex == 34 || rowIndex == numberOfRows - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only 0 to 9 (codes 48 to 57) and backspace (8). For example, '5' (53) passes,
        /// 'a' (97) is dropped, and backspace still deletes.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digits-plus-backspace filter as the invoice number box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the program-wide customer, item, supplier and agent selections, then replaces the
        /// stored form instance with a new one, so the next open starts from a fresh form rather
        /// than the closed one.
        /// </summary>
        private void frmJobworkPurchaseNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseNew();
        }

        /// <summary>
        /// Passes the box by reference so the shared validator can inspect its current text while
        /// deciding on the key.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtMeterQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the program-wide focus group to the direct expense group and the form type flag to
        /// "A". These statics keep whatever the most recently entered control set.
        /// </summary>
        private void cmbsales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpDirectExp;
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// The customer list sets the form type flag to "S" without touching the focus group.
        /// </summary>
        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        /// <summary>
        /// Works like the account combo but points the focus group at the TDS group.
        /// </summary>
        private void cmbTDS_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpTdsGroup;
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// The item list sets the form type flag to "I".
        /// </summary>
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        /// <summary>
        /// The agent list sets the form type flag to "B".
        /// </summary>
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        /// <summary>
        /// Jumps to the pieces box after the item list only when the INI key ItemLeave is "T". Its
        /// default of "F" leaves normal tab order.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "ItemLeave", "F") == "T")
            {
                txtPcs.Focus();
            }
        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose, then lets the base
        /// form free its own resources.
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
