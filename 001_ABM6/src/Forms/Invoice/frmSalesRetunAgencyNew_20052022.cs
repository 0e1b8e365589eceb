/*
 * Runs the event handlers of a sales-return entry form: keyword pickers for transport and places,
 * numeric key filtering, date syncing, and two grids. When a supplier is picked, its account data
 * fills the header fields, and its pending references for the chosen customer are loaded into
 * DataGridView2 as rows marked "I". Ticking a row there spreads the on-account amount over the
 * references, and the last row feeds txtRecAmt and the summary row 1. The flag blnGridChanged is
 * shared by the grid handlers; it is cleared while values are reset in bulk so recalculation runs
 * only once afterwards. Every guarded handler reports exceptions the same way, through the shared
 * LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using Weldano;
using ObbeNix;
using System.Reflection;
using ABM6_reference;
using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {
        #region  Methods

        #endregion

        #region Events

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keeps the text the box had before the picker opened, so it can be restored if
                // the dialog returns nothing.
                string strfrom = txtTransport.Text.ToString();
                AmisysItem item;
                // Any key pressed in the box opens this modal list; it is rebuilt on each key
                // press from keyword group 12.
                MDI.frmList searchBox = new MDI.frmList();
                searchBox.strKeyCode = "Transport";
                searchBox.Text = "Transport";
                searchBox.intKeyNo = 12;
                // Key values 65 to 90 are the A to Z key codes, so a typed letter is handed to the
                // list as its starting search text; digits and other keys open it with no search
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    searchBox.InputText = e.KeyCode.ToString();
                }
                List<Keyword> kk = new List<Keyword>();
                kk = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> my = new List<AmisysItem>();
                for (int i = 0; i < kk.Count; i++)
                {
                    // Each keyword becomes a list entry whose text is the keyword value and whose
                    // value is its group number.
                    my.Add(new AmisysItem(kk[i].KeyValue__Z_KeyValue, kk[i].GrpNo__Z_GrpNo));
                }
                searchBox.Myitems = my;
                // The dialog is placed by offsets from gbWork's location, so moving that group box
                // moves the popup with it.
                searchBox.X_Axis = gbWork.Location.X + 565;
                searchBox.Y_Axis = gbWork.Location.Y + 45;
                searchBox.W_Width = 250;
                searchBox.H_Height = 300;
                // Passes on whether the picker was opened by the Enter key, letting the list act
                // on that.
                if (e.KeyCode == Keys.Return)
                    searchBox.EnterKeyPressed = true;
                else
                    searchBox.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes; only then is SelItem read.
                searchBox.ShowDialog();
                item = searchBox.SelItem;
                txtTransport.Text = item.Text;
                // Tab is queued so focus moves to the next control once the handler returns.
                SendKeys.Send("{TAB}");
                // An empty pick does not wipe the field: the earlier text is put back, e.g. "ABC
                // Roadways" stays when the dialog is closed without a choice.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strfrom.ToString();
                }
            }
            catch (Exception ex)
            {
                // Builds the text "Err ~ <form> ~ <method>() : <message> Source : <source>", shows
                // it, and writes it to the exception log; the other handlers use the same three
                // steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Quantity, rate and both commission boxes pass their key presses through the
                // shared KeyPressValidation, with the box by reference.
                KeyPressValidation(ref txtQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry means the first typed digit replaces the old
                // quantity instead of adding to it.
                txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The LR date follows the invoice date each time the invoice date changes, so a
                // separately chosen LR date is overwritten when the invoice date is changed again.
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the exact text "Local" disables the transport, LR number and LR date inputs
                // and their labels; any other station enables them.
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    // Transport and LR number are cleared on the Local branch; the else branch
                    // enables the controls again but does not restore the cleared text.
                    txtTransport.Text = "";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;

                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;

                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A prefix change is handled by the same code as an invoice number change, so both
                // parts of the number are processed together.
                txtInvNo_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the delivery-place picker (keyword group 11). The saved value and the empty-text
        /// check work on txtDeliveryAt.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same picker flow as the transport box, but it uses keyword group 11 and opens 30
                // pixels lower.
                string strfrom = txtDeliveryAt.Text.ToString();
                AmisysItem item;
                MDI.frmList searchBox = new MDI.frmList();
                searchBox.strKeyCode = "DeliveryAt";
                searchBox.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    searchBox.InputText = e.KeyCode.ToString();
                }
                List<Keyword> kkk = new List<Keyword>();
                kkk = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> my = new List<AmisysItem>();
                for (int i = 0; i < kkk.Count; i++)
                {
                    my.Add(new AmisysItem(kkk[i].KeyValue__Z_KeyValue, kkk[i].GrpNo__Z_GrpNo));
                }
                searchBox.Myitems = my;
                searchBox.X_Axis = gbWork.Location.X + 565;
                searchBox.Y_Axis = gbWork.Location.Y + 75;
                searchBox.W_Width = 250;
                searchBox.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    searchBox.EnterKeyPressed = true;
                else
                    searchBox.EnterKeyPressed = false;
                searchBox.ShowDialog(); item = searchBox.SelItem;
                txtDeliveryAt.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strfrom.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // txtfrom uses the same keyword group 11 list and key code as the delivery place,
                // so both boxes offer the same set of places; this popup is shifted further right,
                // to X + 730.
                string strfrom = txtfrom.Text.ToString();
                AmisysItem item;
                MDI.frmList searchBox = new MDI.frmList();
                searchBox.strKeyCode = "DeliveryAt";
                searchBox.intKeyNo = 11;
                // A to Z key codes seed the search text, as in the transport picker.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    searchBox.InputText = e.KeyCode.ToString();
                }
                List<Keyword> kkk = new List<Keyword>();
                kkk = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> my = new List<AmisysItem>();
                for (int i = 0; i < kkk.Count; i++)
                {
                    my.Add(new AmisysItem(kkk[i].KeyValue__Z_KeyValue, kkk[i].GrpNo__Z_GrpNo));
                }
                searchBox.Myitems = my;
                searchBox.X_Axis = gbWork.Location.X + 730;
                searchBox.Y_Axis = gbWork.Location.Y + 75;
                searchBox.W_Width = 250;
                searchBox.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    searchBox.EnterKeyPressed = true;
                else
                    searchBox.EnterKeyPressed = false;
                searchBox.ShowDialog(); item = searchBox.SelItem;
                // The chosen text is written, focus moves on with Tab, and an empty result brings
                // back the earlier text.
                txtfrom.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = strfrom.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCommPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The selected agent's value is used as the account id; ids of zero or below leave
                // the commission box as it was.
                AmisysItem item = alstAgent.SelectedItem;
                long lngAccId = item.Value;
                if (lngAccId > 0)
                {
                    ABM6_Account.Account account = new ABM6_Account.Account();
                    account = Program.ObjAccountDL.ReadAccountNew(lngAccId);
                    // A null or empty commission clears the box, so an earlier agent's rate does
                    // not carry over to an agent that has none.
                    if (account.AccDetails.Comm__AD_Comm != null && account.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        txtAgentComPer.Text = account.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        txtAgentComPer.Text = "";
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

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Row and column of the cell being edited decide which key filter, if any, is
                // attached to the editing control.
                DataGridViewCell c = dataGridView1.CurrentCell;
                int intrwCount = dataGridView1.Rows.Count;
                int intclmnCount = c.ColumnIndex;
                int CurrRowIndex = c.RowIndex;
                // Both handlers are detached first because the editing control can be reused
                // between cells; without this a filter added for one column would keep firing, or
                // fire twice, in the next.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Editing goes on if the column is 34, the row is the last one, or column 10 of
                // the row is not "I"; in every other case the whole grid is made read-only and no
                // filter is attached.
                if (intclmnCount == 34 || CurrRowIndex == intrwCount - 1 || dataGridView1[10, CurrRowIndex].Value.ToString() != "I")
                {
                    // Column 3 accepts any key, while column 34 gets the invoice digit filter;
                    // other columns that pass the test get no filter.
                    if (intclmnCount == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (intclmnCount == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell c = DataGridView2.CurrentCell;
                int intrwCount = DataGridView2.Rows.Count;
                int j = c.ColumnIndex;

                int i = c.RowIndex;
                // Rows 0 to 2 and the last row are read-only, and so are columns below 11 and the
                // last column. For example, row 5, column 11 is editable, while row 5, column 4
                // and row 1, column 12 are not.
                if (i == 0 || i == 1 || i == 2 || i == intrwCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else if (j < 11 || j == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                {
                    DataGridView2.ReadOnly = false;
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true; bulk resets clear the flag
                // so each assignment does not trigger a full pass.
                if (blnGridChanged)
                {
                    // The grid is recalculated first, then the results are read from its last row.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        // Column 11 of the last row becomes the received amount shown in
                        // txtRecAmt.
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }

                    if (DataGridView2[12, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        // Columns 12 to 18 of the last row are copied into the same columns of row
                        // 1, one by one; a null value leaves the row 1 cell unchanged.
                        DataGridView2[12, 1].Value = DataGridView2[12, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[13, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[13, 1].Value = DataGridView2[13, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[14, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[14, 1].Value = DataGridView2[14, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[15, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[15, 1].Value = DataGridView2[15, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[16, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[16, 1].Value = DataGridView2[16, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[17, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[17, 1].Value = DataGridView2[17, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[18, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[18, 1].Value = DataGridView2[18, DataGridView2.Rows.Count - 1].Value.ToString();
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

        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // strSel records whether this click ticked ("T") or unticked ("F") the row, and
                // decides what amount column 11 gets.
                string strSel = "F";
                // Only reference rows react: rows 0 to 2 and the last row are skipped, and only
                // clicks in the checkbox column 1 count.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        // A is column 11 of row 1, CP is column 11 of row 2, CPR is column 20 of
                        // the clicked row, and NP2 is column 11 of the last row; blank or null
                        // cells count as 0.
                        double A = 0, CP = 0, CPR = 0, NP2 = 0;

                        if ((DataGridView2[11, 1].Value != null) && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            A = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if ((DataGridView2[11, 2].Value != null) && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            CP = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if ((DataGridView2[20, e.RowIndex].Value != null) && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            CPR = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if ((DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null) && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            NP2 = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // If the last row's amount already exceeds row 1's amount, the click is
                        // undone: the row's amount goes to "0" and its box is unticked with the
                        // flag off, and then one recalculation runs directly.
                        if (NP2 > A)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The checkbox value can be "0" or "1" text or a boolean, so both forms
                        // are tested before toggling.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // An unticked row cannot be ticked while CP is zero, so a click does
                            // nothing when row 2 holds no amount.
                            if (CP == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strSel = "T";
                        }
                        else if (!System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (CP == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strSel = "T";
                        }
                        else
                        {
                            // A ticked row, held as "1" or true, is unticked, and its amount is
                            // set to 0 further down.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strSel = "F";
                            }
                            else if (System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strSel = "F";
                            }
                        }

                        if (strSel == "T")
                        {
                            // A ticked row receives the smaller of CP and CPR. With CP = 500 and
                            // CPR = 300 the row gets "300"; with CP = 200 and CPR = 300 it gets
                            // "200".
                            if (CP >= CPR)
                            {
                                DataGridView2[11, e.RowIndex].Value = CPR.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = CP.ToString();
                            }
                        }
                        else
                        {
                            // An unticked row is set to the number 0 here, while the NP2 > A
                            // branch above stores the text "0".
                            DataGridView2[11, e.RowIndex].Value = 0;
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

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Blank total and received amount boxes are treated as 0 before the two are
                // compared.
                double dblTOtal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTOtal = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double dblRcptAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblRcptAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                // When the received amount is more than a positive total, every "I" reference row
                // between row 1 and the last row that has an amount is reset to "0" and unticked,
                // and rows 1 and 2 are then set to the total. For example, total 1000 with 1500
                // received clears the rows, and rows 1 and 2 get "1000".
                if (dblRcptAmt > dblTOtal)
                {
                    if (dblRcptAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // The flag is off during the loop so resetting each row does not
                            // trigger a recalculation for each one; it is turned back on before
                            // rows 1 and 2 are written.
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblTOtal.ToString();
                            DataGridView2[11, 2].Value = dblTOtal.ToString();
                        }
                    }
                }
                else
                {
                    // Otherwise only rows 1 and 2 of column 11 are made equal to the total; the
                    // reference rows keep their amounts.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTOtal.ToString();
                        DataGridView2[11, 2].Value = dblTOtal.ToString();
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

        public void Set_DataGridView()
        {
            try
            {


                // Rows and columns are cleared and the layout is rebuilt by SetGridViewRcptPymt,
                // so every call discards the reference rows loaded earlier.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is shown while it is filled and hidden afterwards; it holds the cash
                // account and charge values from Program.oGlobal in columns 11 to 18.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[11, 0].Value = Program.oGlobal.cashAcc;
                DataGridView2[12, 0].Value = Program.oGlobal.chrg2;
                DataGridView2[13, 0].Value = Program.oGlobal.chrg3;
                DataGridView2[14, 0].Value = Program.oGlobal.chrg4;
                DataGridView2[15, 0].Value = Program.oGlobal.chrg5;
                DataGridView2[16, 0].Value = Program.oGlobal.chrg6;
                DataGridView2[17, 0].Value = Program.oGlobal.chrg7;
                DataGridView2[18, 0].Value = Program.oGlobal.chrg10;
                DataGridView2[1, 0].Value = "";

                // Rows 1 to 3 get 0 in column 0 and the captions "Total On A/c.", "On A/c." and
                // "Total" in column 4. Rows 1 and 2 are the A and CP rows read by the click
                // handler.
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                DataGridView2.Rows[0].Visible = false;
                // Recalculation is enabled only after the fixed rows are filled, so filling them
                // does not trigger it.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                // A supplier id of zero or below only resets the grid; header fields keep their
                // current values.
                if (alstSupplier1.SelId > 0)
                {
                    DataTable dtAcc = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstSupplier1.SelId, ref dtAcc);
                    if (dtAcc.Rows.Count > 0)
                    {
                        // Only the first row of the account table is used, for city, commission
                        // and state code.
                        txtfrom.Text = dtAcc.Rows[0]["AD_City"].ToString();
                        txtCommPer.Text = dtAcc.Rows[0]["AD_Comm"].ToString();
                        txtSuppGStateCode.Text = dtAcc.Rows[0]["AD_GStateCode"].ToString();
                    }
                    alstHSNCode_SelIndexChanged();
                    List<referenceM> lstReference = new List<referenceM>();
                    referenceM objreference = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references are read for the pair of the current customer and this
                    // supplier, so the customer should be chosen first for the list to match.
                    lstReference = objreference.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(alstCustomer1.SelId.ToString(), alstSupplier1.SelId.ToString());
                    int iCount = lstReference.Count;
                    // The grid is rebuilt before the loop, so references from an earlier supplier
                    // are removed and not mixed in.
                    Set_DataGridView();

                    for (int i = 0; i < iCount; i++)
                    {
                        // Each reference is inserted just above the current last row, so the last
                        // row stays the one the value-changed handler reads as totals.
                        int intNewRw = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(intNewRw, 1);

                        // The "I" in column 0 is the marker that txtTotal_TextChanged uses to find
                        // reference rows.
                        DataGridView2[0, intNewRw].Value = "I";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        // Column 1 of the new row gets a checkbox cell that starts unticked; it is
                        // the cell toggled by DataGridView2_CellClick.
                        DataGridView2.Rows[intNewRw].Cells[1] = chk;
                        DataGridView2[1, intNewRw].Value = false;
                        
                        
                        DataGridView2[2, intNewRw].Value = lstReference[i].Id__R_Id;
                        DataGridView2[3, intNewRw].Value = lstReference[i].Type__R_Type;
                        DataGridView2[4, intNewRw].Value = lstReference[i].No__R_No;
                        DataGridView2[5, intNewRw].Value = "";
                        // Columns 8 to 10 hold the reference amount, the amount received and the
                        // amount pending; the date is stored as short date text.
                        DataGridView2[6, intNewRw].Value = lstReference[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, intNewRw].Value = "";
                        DataGridView2[8, intNewRw].Value = lstReference[i].Amount__R_Amt;
                        DataGridView2[9, intNewRw].Value = lstReference[i].TotalAmountRcvd;
                        DataGridView2[10, intNewRw].Value = lstReference[i].AmountPending;

                        DataGridView2.Rows[intNewRw].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
                else
                {
                    Set_DataGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesRetunAgencyNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter, which is turned into Tab so Enter moves to the next field
                // across the form.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    SendKeys.Send("{TAB}");
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits 0 to 9 and backspace (character 8) reach the invoice number box; every
            // other key is swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            // The invoice and LR dates both follow the entry date.
            dtpInvoiceDate.Value = dtpEntryDate.Value;
            dtpLrDate.Value = dtpEntryDate.Value;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void frmSalesRetunAgencyNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the customer, item, supplier and agent ids held in Program.oGlobal, so a
            // later form does not start with this one's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a new instance in Program.frmZSalesReturnNew, so the next opening starts from a
            // fresh form and not the closed one.
            Program.frmZSalesReturnNew = new frmSalesRetunAgencyNew();
        }

        #endregion

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Editing is allowed only in column 34 of a row that is not the last one and whose
            // column 10 is not "I"; every other cell makes the whole grid read-only.
            if (e.ColumnIndex != 34 || e.RowIndex == dataGridView1.Rows.Count - 1 || dataGridView1[10, e.RowIndex].Value.ToString() == "I")
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }
    }
}
