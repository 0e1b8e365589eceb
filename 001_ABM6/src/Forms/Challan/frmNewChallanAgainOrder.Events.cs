/*
 * Event handlers for a challan entry form that can take its items against an order. On its first
 * activation the form builds its grid columns, group list and sale-type combos, and later
 * activations only re-apply theme, rights, focus and the look of the total fields. Keyword pickers
 * build a list from a numbered keyword group, open frmList as a modal dialog near a text box and
 * copy the chosen text back. The item list is filled from the selected group, and picking an item
 * fills rate fields from the order or the item master. The handlers share form fields such as
 * SaveFlag, SelectedOrderId, ObjChallanDL and LogMessage. Most handlers catch any exception, build
 * LogMessage, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using ABM6_Item;
using Weldano;
using ABM6_Challan.DataLayer;
using System.Drawing.Printing;
using ClassLibrary1;
using ABM_6.MDI;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanAgainOrder : Form
    {
        /// <summary>
        /// Set on the first Activated run so the setup block runs only once. Activated fires again
        /// each time the form regains focus, for example when a modal frmList dialog closes.
        /// </summary>
        private bool ActivatedSetupDone = false;

        /// <summary>
        /// Runs on every activation of the form, but the columns, group list, sale types and
        /// sale-type combo are built, and the entry cleared, only on the first one.
        /// </summary>
        private void frmNewChallanAgainOrder_Activated(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme, user rights and the cancel button are applied on every activation, not
                // only the first.
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                if (!ActivatedSetupDone)
                {
                    // The flag is raised before the setup calls, so if one of them throws, the
                    // next activation skips setup instead of retrying it.
                    ActivatedSetupDone = true;
                    AddColumns();
                    Fill_ComboItemGrp();
                    // Clearing first keeps the two sale types from being added twice if this block
                    // is ever reached again.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Items.Add("Cash Sale");
                    Clear_Controls();
                    fill_comboSales();
                }
                // Unlike the block above, the print-preview check box is refilled on every
                // activation.
                Fill_PrintPreview_CheckBox();
                // A new entry starts at the customer list. Any other SaveFlag value starts at the
                // LR number box.
                if (SaveFlag == "New")
                {
                    ((Control)this.alstCustomer).Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // The total and P boxes are forced editable, maroon and bold each time, so any
                // change to these settings elsewhere is undone when the form is next activated.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                // A new Font object is created on each activation.
                txtP.Font = new Font("Calibri", 10.0F, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10.0F, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                // The same message format is used across the file: form name, method name,
                // exception message and source. It is shown in a box and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the Text2 of the selected sale type into txtPrefix, then writes the number from
        /// GetSalesInvNo into both the challan and invoice number boxes. For example, 57 makes both
        /// boxes read 57. The method has no catch of its own, so exceptions reach the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // Needs cmbSales to have a selected AmisysItem. With no selection, the cast gives
            // null and Text2 throws, which the caller's catch reports.
            string SaleCode = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = SaleCode;
            string Prefix = txtPrefix.Text;
            int InvNo = 0;
            // GetSalesInvNo takes no arguments, so the number it returns does not depend on the
            // prefix set just above.
            InvNo = ObjChallanDL.GetSalesInvNo();
            txtChallanNo.Text = InvNo.ToString();
            txtInvNo.Text = InvNo.ToString();
        }
        /// <summary>
        /// Moves focus to the item list. A public method, so other code can send the user back to
        /// item entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                // A failure to focus is reported through the common catch rather than thrown.
                this.alstItem.Focus();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Filtering of the typed character is delegated to KeyPressValidation. The box is
                // passed by ref, and e lets it accept or reject the key.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uses the same character filter as the pieces box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the picker for keyword group 12 when the button is clicked. The chosen
                // entry's text replaces txtTransport.
                ABM_6.MDI.frmList oItemAdd = new ABM_6.MDI.frmList();
                oItemAdd.strKeyCode = "Transport";
                oItemAdd.intKeyNo = 12;
                List<Keyword> LstItem = new List<Keyword>();
                LstItem = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstDeliveryAt = new List<AmisysItem>();
                for (int i = 0; i < LstItem.Count; i++)
                {
                    // Each entry shows the keyword value and carries its group number.
                    LstDeliveryAt.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                }
                oItemAdd.Myitems = LstDeliveryAt;
                // The picker opens 20 pixels right of the text box, at its top edge, in a 320 by
                // 350 window.
                oItemAdd.X_Axis = txtTransport.Location.X + 20;
                oItemAdd.Y_Axis = txtTransport.Location.Y;
                oItemAdd.W_Width = 320;
                oItemAdd.H_Height = 350;
                // ShowDialog is modal, so the lines below run only after the picker closes.
                oItemAdd.ShowDialog();
                AmisysItem SelItem = oItemAdd.SelItem;
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                // The same picker flow as the transport button, using keyword group 11 and placed
                // beside txtDeliveryAt.
                ABM_6.MDI.frmList oItemAdd = new ABM_6.MDI.frmList();
                oItemAdd.strKeyCode = "DeliveryAt";
                oItemAdd.intKeyNo = 11;
                List<Keyword> LstItem = new List<Keyword>();
                LstItem = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> LstDeliveryAt = new List<AmisysItem>();
                for (int i = 0; i < LstItem.Count; i++)
                {
                    LstDeliveryAt.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                }
                oItemAdd.Myitems = LstDeliveryAt;
                oItemAdd.X_Axis = txtDeliveryAt.Location.X + 20;
                oItemAdd.Y_Axis = txtDeliveryAt.Location.Y;
                oItemAdd.W_Width = 320;
                oItemAdd.H_Height = 350;
                oItemAdd.ShowDialog();
                AmisysItem SelItem = oItemAdd.SelItem;
                // The delivery box takes whatever text the picker returns, with no fallback to the
                // previous value.
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting everything on entry lets the first keystroke replace the old value
                // instead of adding to it.
                txtPcs.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selects the rate on entry so typing overwrites it.
                txtRate.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selects the item remarks on entry so a new size expression replaces the old one.
                txtItemRemarks.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selects the challan number on entry so it can be retyped in full.
                txtChallanNo.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selects the LR number on entry. Edit mode puts focus here on activation.
                txtLrNo.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selects the bales count on entry so typing replaces it.
                txtNoOfBales.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmNewChallanAgainOrder_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter arrives as a carriage return. SendKeys queues a Tab, so Enter moves focus
                // to the next control in tab order.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the customer list also moves to the next control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }


        private void alstItem_Load(object sender, EventArgs e)
        {

        }
        private void alstItem_ShowList()
        {
            try
            {
                // The item list is placed relative to txtTransport (150 right, 80 down) with a 300
                // by 400 size, whatever control currently has focus.
                this.alstItem.X_Axis = txtTransport.Location.X + 150;
                this.alstItem.Y_Axis = txtTransport.Location.Y + 80;
                this.alstItem.W_Width = 300;
                this.alstItem.H_Height = 400;
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                // cmbGroup must have a selected AmisysItem whose Value converts to an int group
                // number.
                AmisysItem SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                // The group number is read from the selected group's Value. A value that does not
                // convert to int throws, and the catch reports it.
                oItem.GroupNo__IM_GrpNo = Convert.ToInt32(SelGroup.Value);
                List<ABM6_Item.Item> oLstItem = new List<ABM6_Item.Item>();
                // Fetches the items of that group with the "I" argument passed to comboItem.
                oLstItem = Program.ObjItemDL.comboItem(oItem.GroupNo__IM_GrpNo, "I");
                List<AmisysItem> LstWeldanoItem = new List<AmisysItem>();
                // With no items in the group, the user is told, focus goes back to the group
                // combo, and the return keeps alstItem.Items unchanged.
                if (oLstItem.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                for (int i = 0; i < oLstItem.Count; i++)
                {
                    // Each list entry pairs the item name with its id converted to int. That id
                    // comes back later as alstItem.SelId.
                    LstWeldanoItem.Add(new AmisysItem(oLstItem[i].Name__IM_ItemName, Convert.ToInt32(oLstItem[i].Id__IM_ItemId)));
                }
                this.alstItem.Items = LstWeldanoItem;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Decides, for the cell just entered, whether the grid may be edited.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Rows = dataGridView1.Rows.Count;
                int ColInd = cell.ColumnIndex;
                int RowInd = cell.RowIndex;

                // Editing is allowed only in column 34, not on the last row, and only where column
                // 10 is not "I". For example, with 5 rows, row 4 is the last and stays read-only.
                if (ColInd == 34 && RowInd != Rows - 1 && dataGridView1[10, RowInd].Value.ToString() != "I")
                {
                    // ReadOnly is set on the whole grid, so editability follows whichever cell is
                    // current.
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keeps the current text so it can be restored if the picker returns an empty
                // choice.
                string strVal = txtTransport.Text.ToString();
                frmList oItemAdd = new frmList();
                oItemAdd.strKeyCode = "Transport";
                oItemAdd.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. KeyCode.ToString() then gives the
                // letter, such as "T", which seeds the picker's search text. Any other key opens
                // the picker unseeded.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oItemAdd.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstItem = new List<Keyword>();
                // The transport list comes from keyword group 12, the same group the transport
                // button uses.
                LstItem = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstTransport = new List<AmisysItem>();
                for (int i = 0; i < LstItem.Count; i++)
                {
                    LstTransport.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                }
                oItemAdd.Myitems = LstTransport;
                oItemAdd.X_Axis = txtTransport.Location.X + 20;
                oItemAdd.Y_Axis = txtTransport.Location.Y;
                oItemAdd.W_Width = 320;
                oItemAdd.H_Height = 350;
                // Tells the picker whether Return opened it.
                if (e.KeyCode == Keys.Return)
                    oItemAdd.EnterKeyPressed = true;
                else
                    oItemAdd.EnterKeyPressed = false;
                oItemAdd.ShowDialog();
                AmisysItem SelItem = oItemAdd.SelItem;
                txtTransport.Text = SelItem.Text;
                // After the choice, a Tab is queued to move past the transport box.
                SendKeys.Send("{TAB}");
                // An empty choice puts the saved text back, so dismissing the picker does not wipe
                // an existing value.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strVal.ToString();

                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The global selected id is updated even when SelId is zero or negative. Rates
                // load only for positive ids.
                Program.oGlobal.SelectedItemId = this.alstItem.SelId;
                if (this.alstItem.SelId > 0)
                {
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    // The cut is reset to 4.5 on each item selection, overwriting any earlier
                    // entry.
                    txtCut.Text = "4.5";

                    // Order mode needs both a positive SelectedOrderId and a non-empty order
                    // number. Otherwise rates come from the item master.
                    if (SelectedOrderId > 0 && txtOrderNo.Text != "")
                    {
                        // In order mode, the three SaleRate fields of the returned item carry the
                        // rate, the pending quantity and the received quantity for that item on
                        // the order.
                        oItem = ObjChallanDL.ReadItem_Rate_Itemwise(SelectedOrderId, (long)this.alstItem.SelId);
                        txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        txtPendingQty.Text = oItem.SaleRate2__IM_SRate2.ToString();
                        txtRCVDQty.Text = oItem.SaleRate3__IM_SRate3.ToString();
                    }
                    else
                    {
                        // SelId is turned into a long through its string form.
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(this.alstItem.SelId.ToString()));
                        // A zero master rate leaves txtRate as it was, so an earlier or typed rate
                        // survives.
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        private void alstHaste_ShowList()
        {
            try
            {
                // The haste list uses a fixed position and size, not one relative to a control.
                this.alstHaste.X_Axis = 600;
                this.alstHaste.Y_Axis = 250;
                this.alstHaste.W_Width = 375;
                this.alstHaste.H_Height = 350;
                // The list holds the accounts of the group number set in Program.oGlobal.GrpHaste.
                this.alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewChallanAgainOrder_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The design picker uses keyword group 15 and the same restore-on-empty rule as
                // the transport picker.
                string strVal = txtDesign.Text.ToString();
                frmList oItemAdd = new frmList();
                oItemAdd.strKeyCode = "Design No";
                oItemAdd.intKeyNo = 15;
                // As in the transport handler, a letter key seeds the search with that letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oItemAdd.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstItem = new List<Keyword>();
                LstItem = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> LstTransport = new List<AmisysItem>();
                for (int i = 0; i < LstItem.Count; i++)
                {
                    LstTransport.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                }
                oItemAdd.Myitems = LstTransport;
                // The design picker is placed beside txtTranRemarks, not beside txtDesign.
                oItemAdd.X_Axis = txtTranRemarks.Location.X + 20;
                oItemAdd.Y_Axis = txtTranRemarks.Location.Y;
                oItemAdd.W_Width = 320;
                oItemAdd.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    oItemAdd.EnterKeyPressed = true;
                else
                    oItemAdd.EnterKeyPressed = false;
                oItemAdd.ShowDialog();
                AmisysItem SelItem = oItemAdd.SelItem;
                txtDesign.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                // An empty selection puts back the design text saved at the start.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = strVal.ToString();

                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of sale type sets a new prefix and number. A failure inside
                // Get_InvNo is reported here.
                Get_InvNo();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The delivery picker reads keyword group 11, as the delivery button does, with
                // restore-on-empty.
                string strVal = txtDeliveryAt.Text.ToString();
                frmList oItemAdd = new frmList();
                oItemAdd.strKeyCode = "DeliveryAt";
                oItemAdd.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oItemAdd.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstItem = new List<Keyword>();
                LstItem = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> LstDeliveryAt = new List<AmisysItem>();
                for (int i = 0; i < LstItem.Count; i++)
                {
                    LstDeliveryAt.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                }
                oItemAdd.Myitems = LstDeliveryAt;
                // This picker is placed beside txtTransport, not beside txtDeliveryAt.
                oItemAdd.X_Axis = txtTransport.Location.X + 20;
                oItemAdd.Y_Axis = txtTransport.Location.Y;
                oItemAdd.W_Width = 320;
                oItemAdd.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    oItemAdd.EnterKeyPressed = true;
                else
                    oItemAdd.EnterKeyPressed = false;
                oItemAdd.ShowDialog();
                AmisysItem SelItem = oItemAdd.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strVal.ToString();

                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Reads the Remarks1 flag from the SalesInvoiceNew section of the company INI
                // file, with "F" when it is missing. Only "T" turns the keystroke into a picker.
                // Otherwise the key reaches the box as normal typing.
                string Transport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (Transport == "T")
                {
                    frmList oItemAdd = new frmList();
                    oItemAdd.strKeyCode = "Remarks2";
                    oItemAdd.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {

                        oItemAdd.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> LstItem = new List<Keyword>();
                    // Both remarks boxes draw on keyword group 16.
                    LstItem = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> LstTransport = new List<AmisysItem>();
                    for (int i = 0; i < LstItem.Count; i++)
                    {
                        LstTransport.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                    }
                    oItemAdd.Myitems = LstTransport;
                    // The remarks picker opens at a fixed spot, 195 across and 0 down.
                    oItemAdd.X_Axis = 195;
                    oItemAdd.Y_Axis = 0;
                    oItemAdd.W_Width = 300;
                    oItemAdd.H_Height = 350;
                    oItemAdd.ShowDialog();
                    AmisysItem SelItem = oItemAdd.SelItem;
                    // Unlike the transport and design pickers, an empty choice here is not
                    // replaced by the earlier text.
                    txtTranRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The Remarks2 flag, read the same way, controls the picker for txtRemarks.
                string Transport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Transport == "T")
                {
                    frmList oItemAdd = new frmList();
                    oItemAdd.strKeyCode = "Remarks";
                    oItemAdd.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {

                        oItemAdd.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> LstItem = new List<Keyword>();
                    LstItem = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> LstTransport = new List<AmisysItem>();
                    for (int i = 0; i < LstItem.Count; i++)
                    {
                        LstTransport.Add(new AmisysItem(LstItem[i].KeyValue__Z_KeyValue, LstItem[i].GrpNo__Z_GrpNo));
                    }
                    oItemAdd.Myitems = LstTransport;
                    oItemAdd.X_Axis = 195;
                    oItemAdd.Y_Axis = 0;
                    oItemAdd.W_Width = 300;
                    oItemAdd.H_Height = 350;
                    oItemAdd.ShowDialog();
                    AmisysItem SelItem = oItemAdd.SelItem;
                    // The chosen remarks text replaces the box content, and a Tab then moves on.
                    txtRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // Reads a size such as "12x5" from the item remarks and, on leaving, sets the
                // pieces to the product of the two numbers.
                string strItemRemarks = txtItemRemarks.Text;
                // Any of X, x, * or / marks the text as a product. Text with none of them leaves
                // txtPcs untouched.
                if (strItemRemarks.Contains("X") || strItemRemarks.Contains("x") || strItemRemarks.Contains("*") || strItemRemarks.Contains("/"))
                {
                    int Pos = 0;
                    int Len = strItemRemarks.Length;
                    // The separator is chosen by priority: * first, then /, then X, then x,
                    // splitting at the first occurrence of the chosen one. A / multiplies here
                    // just as the others do.
                    if (strItemRemarks.Contains("*"))
                    {
                        Pos = strItemRemarks.IndexOf('*');
                    }
                    else if (strItemRemarks.Contains("/"))
                    {
                        Pos = strItemRemarks.IndexOf('/');
                    }
                    else if (strItemRemarks.Contains("X"))
                    {
                        Pos = strItemRemarks.IndexOf('X');
                    }
                    else if (strItemRemarks.Contains("x"))
                    {
                        Pos = strItemRemarks.IndexOf('x');
                    }
                    int No1 = 0;
                    int No2 = 0;
                    // Both sides must parse as whole numbers. "12x5" gives Pos 2, No1 12 and No2
                    // 5, so txtPcs becomes 60.
                    No1 = int.Parse(strItemRemarks.Substring(0, Pos).ToString());
                    // With "3*4/2", the split falls at *, and "4/2" fails to parse. A leading
                    // separator, as in "x5", leaves an empty left side. In both cases int.Parse
                    // throws and the catch shows the message.
                    No2 = int.Parse(strItemRemarks.Substring(Pos + 1, Len - (Pos + 1)).ToString());
                    txtPcs.Text = (No1 * No2).ToString();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDesign_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the item list moves focus to the next control, as it does in the
                // customer list.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
