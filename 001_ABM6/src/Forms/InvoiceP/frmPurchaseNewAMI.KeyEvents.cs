/*
 * Handles the keyboard, focus and grid events of a purchase invoice entry form, and fills that
 * form from a purchase challan and from the tax-type and invoice-type lists. Item lines live in
 * dataGridView1: column 10 holds "I" on lines loaded from a challan, and the last row is read back
 * as the running totals (columns 28 and 35) after each recalculation. Shared fields steer the
 * handlers: blnGridChanged gates recalculation, Flag "E" blocks row deletion, and SaveFlag "View"
 * disables adding and saving. Fill_CmbTaxType has to run before Fill_CmbInvType, because the
 * second one reads the tax type the first one preselects. Most handlers catch every exception,
 * then show it and write it to the exception log, so the form stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Invoice.DataLayer;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
namespace ABM_6.Forms.InvoiceP
{ 
    public partial class frmPurchaseNewAMI : Form
    {
        /// <summary>
        /// Turns the typed invoice serial into the full invoice number. For example, "42" gives n =
        /// 42, txtInvoiceNo gets GetInvoiceNumber(42), and txtBaleNo gets "42". Text that is not a
        /// whole number, or is too large for an int, makes Convert.ToInt32 throw, and the catch
        /// below reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int n = 0;
                // An empty box is not parsed, so GetInvoiceNumber is called with 0.
                if (txtInvNo.Text.Length > 0)
                {
                    n = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(n);
                // The bale number copies the raw serial as typed, not the formatted invoice
                // number.
                txtBaleNo.Text = txtInvNo.Text; 
            }
            catch (Exception ex)
            {
                // Every handler builds its log line the same way: form name, method name, message
                // and source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid when the current cell moves, but only while blnGridChanged is
        /// true, and then copies the last row's totals into the summary boxes.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if(blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");

                    // rc - 1 is the last row, which is read as the totals row. On an empty grid
                    // this index is -1, and a null cell value makes ToString throw; both cases end
                    // in the catch.
                    int rc = dataGridView1.Rows.Count;
                    // Column 28 of the totals row feeds txtP and column 35 feeds txtTotal. The
                    // same pair of columns is read in CellValueChanged, so the two handlers stay
                    // in step.
                    txtP.Text = dataGridView1[28, rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();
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
        /// Double-clicking a line sets the Add button's caption to "Edit" before
        /// Fill_Controls_From_GridView runs. If that fill throws, the caption has already changed.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same work as CurrentCellChanged, so the totals refresh both when a cell's value
        /// is edited and when the user moves between cells.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if(blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");

                    int rc = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();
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
        /// Decides whether the user may delete a grid row. Deletion is refused while an edit is
        /// open, and also for any row whose column 10 is not "I".
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Flag "E" means a line is being edited. Cancelling the event and keeping the row
                // visible leaves the grid unchanged, and the user is told to add the record first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                else
                {
                    long gridcount = dataGridView1.Rows.Count;
                    string strflag = "";
                    // The row index from the event is used, not the current cell, so the check
                    // applies to the row actually being removed.
                    int RowCommon = e.Row.Index;
                    // Only rows marked "I" set strflag to "T". Any other row, including the last
                    // row that holds the totals, falls to the cancel branch.
                    if (dataGridView1[10, RowCommon].Value.ToString() == "I")
                    {
                        strflag = "T";
                    }

                    if (strflag == "T")
                    {
                        // Delete_RowFrom_ItemGridView gets the original event arguments, so it
                        // works on the same row the user chose.
                        Delete_RowFrom_ItemGridView(sender, e);
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    }
                    else
                    {
                        // Refused rows are cancelled and kept visible, then the method returns
                        // early, so the "End" log line is written only for deletions that are
                        // allowed.
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has already removed the row, so Fill_SequenceNo works only on the
        /// rows that remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes each key press to the shared KeyPressValidation helper. txtRate uses the same
        /// helper, so both boxes accept the same keys.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all the text on entry lets a typed value replace the old one instead of being
        /// added to it. The same pattern is used for rate, item remarks and LR number.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter ((char)Keys.Enter, which is carriage return) is turned into a Tab key, so pressing
        /// Enter moves focus to the next control in tab order.
        /// </summary>
        private void frmPurchaseNewAMI_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// The customer selector gets the same Enter-to-Tab mapping, so Enter also moves on from
        /// that control.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// Sets up the item pop-up list before it opens: its position relative to gbContainer, the
        /// item group chosen in cmbGroup, the company object and the search mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 170;
                alstItem.Y_Axis = gbContainer.Location.Y + 290;
                // If cmbGroup has no selected item, the cast result is null and this line throws;
                // the catch then reports it and the list keeps its earlier group.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // The search flag comes from the company INI file, section "Common", key
                // "ItemFilter". If the key is missing, it falls back to "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the whole grid's ReadOnly state again each time a cell is entered. The grid becomes
        /// editable only in column 34, on a row that is not the last one and whose column 10 is not
        /// "I". For example, any cell on a challan line ("I") stays read-only, and so does column
        /// 34 of the totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgCell = dataGridView1.CurrentCell;

                int rc = dataGridView1.Rows.Count;
                int c = dgCell.ColumnIndex;
                int r = dgCell.RowIndex;
                if(c == 34 && r != rc - 1 && dataGridView1[10, r].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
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
        /// Opens a modal lookup for the transport field on any key press, filled from keyword list
        /// 12. It writes the chosen text back, or restores the old text if nothing was chosen.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string _strMdiId;
                // The current text is kept so it can be put back if the lookup returns an empty
                // selection.
                _strMdiId = txtTransport.Text.ToString();

                AmisysItem _oItem;

                MDI.frmList _FrmList;

                _FrmList = new MDI.frmList();

                _FrmList.strKeyCode = "Transport";
                _FrmList.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z. A letter key is passed to the lookup
                // as its starting search text; any other key opens the lookup with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _FrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> mylist = new List<Keyword>();

                mylist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < mylist.Count; i++)
                {
                    // Each keyword becomes an AmisysItem: its display text comes from the keyword
                    // value, and its value comes from the group number.
                    myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                }

                _FrmList.Myitems = myitems;

                _FrmList.X_Axis = gbContainer.Location.X + 600;
                _FrmList.Y_Axis = gbContainer.Location.Y + 70;
                _FrmList.W_Width = 300;
                _FrmList.H_Height = 350;
                // The lookup is told whether Enter opened it, so it can tell Enter apart from a
                // letter key.
                if(e.KeyCode == Keys.Enter)
                _FrmList.EnterKeyPressed = true;
                else
                    _FrmList.EnterKeyPressed = false;

                // ShowDialog blocks until the lookup closes, and only then is SelItem read. The
                // form is disposed after the read. If SelItem is null, the next line throws and
                // the catch reports it.
                _FrmList.ShowDialog();
                _oItem = _FrmList.SelItem;
                _FrmList.Dispose();
                txtTransport.Text = _oItem.Text;
                // Moves focus forward after a selection, in the same way as the form's
                // Enter-to-Tab handling.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = _strMdiId.ToString();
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
        /// Runs when an item is chosen in the item list. A SelId of 0 or less is ignored.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {                   
                    string strshowrate = "ItemRateFlag";
                    // The INI key PurchaseInvoiceNew/ItemRateFlag decides the branch; "F" is the
                    // default. Only the exact value "T" loads the item's purchase rate.
                    strshowrate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");

                    if (strshowrate == "T")
                    {
                        ABM6_Item.Item _oItem = new ABM6_Item.Item();
                        _oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A purchase rate of zero leaves txtRate as it is, so a rate the user
                        // already typed is kept when the item has no rate on record.
                        if(_oItem.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = _oItem.PurchaseRate1__IM_PRate1.ToString();
                        }
                        // UnitType is updated only in the "T" branch; in the other branch it keeps
                        // its earlier value.
                        UnitType = _oItem.UnitName;
                    }
                    else
                    {
                        // With the flag off, the piece and stock quantity boxes are reset to "0"
                        // for the new item.
                        txtPcs.Text = "0";
                        txtStockQty.Text = "0";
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
        /// Activated fires every time the form becomes the active window, not only when it first
        /// opens. Because of that, columns are added, controls cleared and the theme applied again
        /// on each activation.
        /// </summary>
        private void frmPurchaseNewAMI_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
               
                AmiTheme.ApplyTheme(this);
                // UserStatus applies the user's rights list to this form. The View-mode check
                // below runs after it and can disable Add and Save again.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();

                // In View mode the record can only be looked at: Add and Save are disabled and
                // Cancel stays enabled.
                if (SaveFlag == "View")
                {
                    btnAdd.Enabled = false;
                    btnSave.Enabled = false;
                    btnCancel.Enabled = true;
                }

                Clear_Controls();

                // The two total boxes are enabled and made editable, then styled bold maroon
                // Calibri 10; the grand total is also right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                Fill_PrintPreview_CheckBox();

                // After setup, focus starts on the customer selector.
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler selects all the text in txtStockQty when it runs.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtStockQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Opens the same kind of modal lookup for the delivery field, using keyword list 11 and a
        /// position 90 pixels further right. Unlike the transport lookup, it does not set
        /// EnterKeyPressed, does not tab onward, and does not restore the old text if nothing is
        /// chosen.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem _oItem;

                MDI.frmList _FrmList;

                _FrmList = new MDI.frmList();

                _FrmList.strKeyCode = "DeliveryAt";
                _FrmList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _FrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mylist = new List<Keyword>();

                mylist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < mylist.Count; i++)
                {
                    myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                }

                _FrmList.Myitems = myitems;


                _FrmList.X_Axis = gbContainer.Location.X + 690;
                _FrmList.Y_Axis = gbContainer.Location.Y + 70;
                _FrmList.W_Width = 300;
                _FrmList.H_Height = 350;
                _FrmList.ShowDialog();
                _oItem = _FrmList.SelItem;
                _FrmList.Dispose();
                // The selected text replaces the field's content; a null selection throws here and
                // the catch reports it.
                txtDeliveryAt.Text = _oItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan date and the LR date equal to the invoice date whenever the invoice
        /// date changes. Those two pickers can still be changed on their own afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and backspace (char 8) get through. For example, '5' is
                // accepted and 'a' is discarded by setting Handled to true. Keys that only
                // TextChanged sees are not filtered here.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)08)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
        /// Attaches the right key filter to the grid's editing control. The editing control is
        /// reused across cells, so both handlers are removed first; this stops filters piling up or
        /// carrying over from the previous cell. Removing a handler that was never attached has no
        /// effect.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgCell = dataGridView1.CurrentCell;

                int rc = dataGridView1.Rows.Count;
                int c = dgCell.ColumnIndex;
                int r = dgCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Filters are attached when the cell is in column 34, is on the last row, or is on
                // a row not marked "I". Column 3 then accepts any key, and column 34 gets the
                // invoice digit check. For example, editing column 34 always gets the digit
                // filter.
                if (c == 34 || r == rc - 1 || dataGridView1[10, r].Value.ToString() != "I")
                {
                    if(c == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if(c == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Loads a purchase challan into the invoice form. It reads the challan's header rows,
        /// joins their reference and bale numbers, copies the header fields into the controls, and
        /// then inserts one grid line per challan transaction, marked "I".
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> myItems = new List<PChallan>();
                PChallan _oHdr = new PChallan();

                // If the INI flag is "T", the customer selector is disabled so the customer loaded
                // from the challan cannot be changed.
                string strEditCust = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (strEditCust == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                myItems = ObjChallanPDL.Read_ChallanForInvoice(Id);
                // The first returned row is used as the header. If no rows come back, indexing [0]
                // throws and the catch reports it before any field is filled.
                _oHdr = myItems[0];
                string strChallan = "";
                string strBaleNo = "";
                for (int i = 0; i < myItems.Count; i++)
                {
                    // Each row adds its value plus a comma, and the trailing comma is then cut
                    // off. For example, references "A1" and "B2" give "A1,B2".
                    strChallan = strChallan + myItems[i].CustRefNo__IM_CustRefNo + ",";
                    strBaleNo = strBaleNo + myItems[i].BaleNo__IM_BaleNo + ",";
                }
                if (strChallan.Length > 0)
                {
                    strChallan = strChallan.Substring(0, strChallan.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }
                txtChallanNo.Text  = strChallan;
                txtBaleNo.Text = strBaleNo.ToString();
                alstCustomer.SelId = int.Parse(_oHdr.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = _oHdr.CustName.ToString();

                txtLrNo.Text = _oHdr.LRNo__IM_LRNo.ToString();
                // Setting dtpDate fires dtpDate_ValueChanged, which copies this date into both
                // other pickers. The next two lines then set them explicitly, so the LR date ends
                // up as the challan's own LR date.
                dtpDate.Value = _oHdr.Date__IM_Date;
                dtpChallanDate.Value = _oHdr.Date__IM_Date;
                dtpLrDate.Value = _oHdr.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(_oHdr.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = _oHdr.AgentName.ToString();
                alstHaste.SelId = _oHdr.HasteId__IM_HasteId;
                alstHaste.SelText = _oHdr.HasteName;
                txtTransport.Text = _oHdr.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = _oHdr.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = _oHdr.Remarks1__IM_Remarks1;
                ItemGroup _oGroup = new ItemGroup();
                ABM6_Item.Item _oItem = new ABM6_Item.Item();

                List<PChallanTransaction> ListItem = new List<PChallanTransaction>();

                // Reads the challan's transaction lines, which become the grid rows.
                ListItem = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                for (int i = 0; i < ListItem.Count; i++)
                {
                    // Rows are inserted from index 1, so whatever row sits at index 0 stays first,
                    // and the existing last row is pushed down below the new lines. Inserting at
                    // index 1 needs at least one row already in the grid.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // The item id is parsed as an int, used to look up the item's group number and
                    // name, and that group is written into columns 2 and 3.
                    int x = Convert.ToInt32(ListItem[i].ItemId__IT_ItemId.ToString());
                    _oItem = Program.ObjItemDL.ReadItem(x);
                    int y = Convert.ToInt32(_oItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = y;
                    dataGridView1[3, i + 1].Value = _oItem.GroupName;
                    dataGridView1[4, i + 1].Value = ListItem[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListItem[i].ItemName.ToString();
                    // Marking the line "I" makes it deletable in UserDeletingRow, and read-only in
                    // CellEnter.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ListItem[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ListItem[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = ListItem[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = ListItem[i].RateType__IT_RateType.ToString();
                    dataGridView1[22, i + 1].Value = ListItem[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListItem[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListItem[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListItem[i].Mtrs__IT_Mtrs.ToString());
                    // Rate type "M" puts meters into column 32; any other rate type puts pieces
                    // there.
                    if(ListItem[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ListItem[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ListItem[i].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, i + 1].Value = ListItem[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ListItem[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ListItem[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListItem[i].SubTotal__IT_SubTotal.ToString();
                }

                // The total is taken from the challan header's bill amount, not worked out from
                // the inserted grid lines.
                txtTotal.Text  = _oHdr.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Payment days accept only digits and backspace, using the same filter as the invoice
        /// number box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)08)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
        /// Refills the tax-type combo from the stored tax types and preselects the first one. Each
        /// entry's value is its id, and Fill_CmbInvType reads that id.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                // The list is cleared before reading, so repeated calls do not duplicate entries,
                // and a failed read leaves it empty.
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> TaxtypeList = new List<ABM6_Account.Defination.TaxType>();
                TaxtypeList = objTaxType.ReadAllTaxType();

                if (TaxtypeList.Count > 0)
                {
                    for (int i = 0; i < TaxtypeList.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(TaxtypeList[i].TaxType__z_taxtype.ToString(), TaxtypeList[i].Id__Z_Id));

                    }
                    // Setting Text to the first item's text selects that item, which gives
                    // Fill_CmbInvType a SelectedItem to read. An empty tax-type list leaves
                    // nothing selected.
                    if (cmbtaxtype.Items.Count > 0)
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Refills the invoice-type combo with the types stored for the selected tax type, and
        /// preselects the first one.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // Needs a selected tax type whose value parses as an int. With nothing selected
                // the cast gives null and this line throws; the catch reports it and the
                // invoice-type list is left unchanged.
                int _TaxtypeId = int.Parse(((AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());

                ABM6_Account.Defination.InvoiceType objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> InvTypeList = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                // For example, if the selected tax type's id is 3, only the invoice types read for
                // id 3 are listed.
                InvTypeList = objInvoiceType.Read(_TaxtypeId);
                if (InvTypeList.Count > 0)
                {
                    for (int i = 0; i < InvTypeList.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(InvTypeList[i].InvType__Z_InvType.ToString(), InvTypeList[i].Id__Z_Id));

                    }

                    if (cmbInvType.Items.Count > 0)
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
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
