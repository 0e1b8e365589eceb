/*
 * Event handlers for a challan entry form: one-time setup on first activation, keyboard navigation
 * that turns Enter into Tab, and pop-up pick lists for transport, delivery place, design number
 * and remarks. Each pick list follows the same path. Keyword rows from
 * Program.ObjKeywordDL.FillList are wrapped as AmisysItem entries and handed to a modal
 * MDI.frmList placed near the field, and the chosen item's Text is written back to the textbox.
 * Choosing a sales entry in cmbSales fills prefix, invoice number and bale number through
 * Get_InvNo, and picking an item fills txtRate from its first sale rate. Each non-empty handler
 * wraps its body in try/catch and reports failures through the shared LogMessage field, a message
 * box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ObbeNix;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanLamp : Form
    {
        /// <summary>
        /// Guards the one-time block in frmNewChallanLamp_Activated. Activated also fires when
        /// focus comes back to the form, for example when a modal frmList opened by the handlers
        /// below closes. Without this flag each pick-list selection would add the grid columns
        /// again, refill the combos and clear the entered data.
        /// </summary>
        private bool activatedInitDone = false;

        /// <summary>
        /// Runs each time the form becomes active. The grid columns and combos are built and
        /// Clear_Controls runs only on the first activation.
        /// </summary>
        private void frmNewChallanLamp_Activated(object sender, EventArgs e)
        {
            try
            {
                // Start is written with WriteFormLog and the matching end with WriteLog at the
                // bottom of the try. If anything in between throws, only the start entry and an
                // exception entry are written.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme is applied before the txtTotal and txtP styling further down. Those
                // later assignments are therefore the last ones made when this handler returns.
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // With CancelButton set, pressing Escape anywhere on the form clicks btnCancel.
                this.CancelButton = this.btnCancel;

                if (!activatedInitDone)
                {
                    // The flag is set before the setup calls, so if AddColumns or a fill step
                    // throws, the catch reports it once and later activations skip the setup
                    // instead of retrying it.
                    activatedInitDone = true;
                    AddColumns();
                    Fill_ComboItemGrp();

                    // Clearing first keeps exactly two entries, so index 0 is "Credit Sale" and
                    // index 1 is "Cash Sale".
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Items.Add("Cash Sale");


                    Clear_Controls();

                    fill_comboSales();
                }
                // This sits outside the one-time block, so the print-preview check box is refilled
                // on every activation.
                Fill_PrintPreview_CheckBox();

                // Only SaveFlag "New" puts focus on the customer list. Any other value, including
                // null or empty, sends focus to txtLrNo.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // This runs on every activation and leaves txtTotal and txtP editable in maroon.
                // The bold Calibri 10 font and right alignment set below apply to txtTotal, while
                // txtP gets only the font.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                // Each activation creates two new Font objects and assigns them again.
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // Shared error pattern. It builds "Err ~ form ~ method() : message Source :
                // source" using reflection for the method name, shows it, then writes it to the
                // exception log. The handler then returns with any controls already changed left
                // as they are.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Public so code outside the form can move the caret to the item list. It does nothing
        /// else.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtPcs and txtRate share one keystroke validator. The textbox is passed by ref
                // together with the event args.
                KeyPressValidation(ref txtPcs, e);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                // Button version of the transport pick list. Unlike txtTransport_KeyDown, it
                // passes no typed letter and keeps no fallback text.
                Weldano.AmisysItem ReturnItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                // intKeyNo and the FillList argument both use 12, and the two must agree for the
                // dialog to describe the list it shows.
                frm.intKeyNo = 12;

                System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                // The empty list created above is discarded here and replaced by FillList's
                // result.
                lstValues = Program.ObjKeywordDL.FillList(12);
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                for (int i = 0; i < lstValues.Count; i++)
                {
                    // Each keyword becomes one AmisysItem built from its KeyValue and GrpNo, in
                    // the order FillList returned them.
                    items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                // Location is relative to the textbox's parent, so the dialog is placed 20 pixels
                // right of the textbox's left edge in those coordinates, at a size of 320 by 350.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or dismissed it.
                frm.ShowDialog();
                ReturnItem = frm.SelItem;

                // The dialog's result replaces the textbox text outright; the earlier value is not
                // kept as a fallback here.
                txtTransport.Text = ReturnItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem ReturnItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                // Delivery places come from keyword list 11. The flow matches btnTransport_Click
                // step for step, with the dialog offset from txtDeliveryAt.
                frm.intKeyNo = 11;

                System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                lstValues = Program.ObjKeywordDL.FillList(11);
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                for (int i = 0; i < lstValues.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                ReturnItem = frm.SelItem;

                // As with the transport button, whatever text the dialog returns overwrites
                // txtDeliveryAt without a fallback.
                txtDeliveryAt.Text = ReturnItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                // Selecting all on entry lets the first keystroke replace the whole quantity
                // instead of appending to it. The Enter handlers below apply the same rule to
                // their own textboxes.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {

            try
            {

                // Same select-on-entry rule for the rate field.
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry rule for item remarks, so a new "a x b" expression replaces
                // the old one before txtItemRemarks_Leave parses it.
                txtItemRemarks.SelectAll();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry rule for the challan number field.
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {

            try
            {
                // Same select-on-entry rule for the LR number field.
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

            try
            {
                // Same select-on-entry rule for the bale count field.
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void frmNewChallanLamp_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter ('\r') is turned into a Tab keystroke so Enter moves to the next control.
                // A form-level KeyPress only sees keys typed in child controls when the form's
                // KeyPreview is on.
                if (e.KeyChar == '\r')
                {

                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // The customer list applies the same Enter-to-Tab rule directly on its own
                // control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The item list opens at fixed offsets from gbContainer's top-left corner: 120 to
                // the right and 290 down.
                alstItem.X_Axis = gbContainer.Location.X + 120;
                alstItem.Y_Axis = gbContainer.Location.Y + 290;
                // The item group comes from the Value of cmbGroup's selected AmisysItem. With
                // nothing selected, reading Value throws, and the catch reports it before objCmp
                // and SearchFlag are set.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // SearchFlag is the raw INI string from section Common, key ItemFilter. It falls
                // back to "false" when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Runs on every cell entry and decides whether the grid as a whole may be edited
                // while this cell is current.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowsCount = dataGridView1.Rows.Count;

                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;


                // All three conditions must hold: the column index is 34, the row is not the last
                // row, and column 10 of that row is not "I". For example, entering column 34 of
                // row 2 in a 5-row grid with "A" in column 10 makes the grid editable, while "I"
                // in the same place keeps it read-only.
                if (colIndex == 34 && rowIndex != rowsCount - 1 && dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    // ReadOnly is a grid-wide switch, not a per-cell one. It stays as set here
                    // until the next CellEnter changes it.
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The current text is saved so it can be put back if the dialog returns empty
                // text.
                string checkvalue = txtTransport.Text.ToString();

                Weldano.AmisysItem ReturnItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;

                // Key values 65 to 90 are Keys.A to Keys.Z. A letter key seeds the dialog's input
                // with that letter, while other keys open it with no initial text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // KeyCode.ToString() gives the uppercase letter name, such as "T", whether or
                    // not Shift is held.
                    frm.InputText = e.KeyCode.ToString();
                }

                System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                lstValues = Program.ObjKeywordDL.FillList(12);
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                for (int i = 0; i < lstValues.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                // This version places the dialog relative to gbContainer, not to the textbox as
                // the button handler does.
                frm.X_Axis = gbContainer.Location.X + 120;
                frm.Y_Axis = gbContainer.Location.Y + 95;
                frm.W_Width = 320;
                frm.H_Height = 350;

                // The dialog is told whether it was opened by Enter, so it can tell an Enter press
                // apart from a typed letter.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // Any key that reaches KeyDown opens the list, not only letters and Enter.
                frm.ShowDialog();
                ReturnItem = frm.SelItem;

                txtTransport.Text = ReturnItem.Text;

                // An empty selection puts the saved text back. For example, if "ROAD" was typed
                // and the list is closed with no choice, "ROAD" is kept.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = checkvalue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The global SelectedItemId is updated on every change, including ids of zero or
                // below.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                // Only a positive id leads to an item lookup.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    // SelId is converted to Int64 through its string form before ReadItem is
                    // called.
                    objItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));

                    // A sale rate of 0 leaves txtRate untouched, so a rate the user already typed
                    // survives picking an item with no stored rate.
                    if (!(objItem.SaleRate1__IM_SRate1 == 0))
                    {
                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // This list opens 640 to the right of and 20 below gbContainer's corner, at 300 by
                // 350.
                alstHaste.X_Axis = gbContainer.Location.X + 640;
                alstHaste.Y_Axis = gbContainer.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;

                // The list is filled with accounts whose group number equals
                // Program.oGlobal.GrpHaste, passed as a string.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewChallanLamp_KeyDown(object sender, KeyEventArgs e)
        {



        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // The design number is saved first so an empty pick can restore it.
                string checkvalue = txtDesign.Text.ToString();

                Weldano.AmisysItem ReturnItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Design No";
                // Design numbers come from keyword list 15. The dialog is smaller than the others,
                // at 250 by 300.
                frm.intKeyNo = 15;
                // A letter key from A to Z seeds the search text, as in txtTransport_KeyDown.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                lstValues = Program.ObjKeywordDL.FillList(15);
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                for (int i = 0; i < lstValues.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                frm.X_Axis = gbContainer.Location.X + 310;
                frm.Y_Axis = gbContainer.Location.Y + 180;
                frm.W_Width = 250;
                frm.H_Height = 300;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                ReturnItem = frm.SelItem;


                txtDesign.Text = ReturnItem.Text;
                // A Tab is sent right after the result is written, so focus moves on even when the
                // list returned nothing. The saved text is restored below in that case.
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = checkvalue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

                // Each change of sales type reruns the whole invoice numbering chain in Get_InvNo.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Get_InvNo()
        {
            try
            {
                // The prefix is the Text2 of the selected sales AmisysItem. With no selection this
                // throws and nothing on the form changes.
                string prefix = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
                txtPrefix.Text = prefix;

                string pref = txtPrefix.Text;
                // The next number for that prefix comes from ObjChallanDL and is shown as text in
                // txtInvNo.
                txtInvNo.Text = Convert.ToString(ObjChallanDL.GetInvNoTypeWise(pref));

                // The number is read back from the textbox. A non-numeric value makes
                // Convert.ToInt32 throw, leaving txtPrefix and txtInvNo updated but txtInvoiceNo
                // and txtBaleNo unchanged.
                int inv = Convert.ToInt32(txtInvNo.Text.ToString());
                // GetInvoiceNumber turns the numeric value into the invoice number text.
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(inv);

                // The bale number is set to the same text as the invoice number.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // The delivery place is saved so an empty pick can restore it.
                string checkvalue = txtDeliveryAt.Text.ToString();

                Weldano.AmisysItem ReturnItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                // This handler uses keyword list 11 with the dialog offset 650 to the right of and
                // 40 below gbContainer.
                frm.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                lstValues = Program.ObjKeywordDL.FillList(11);
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                for (int i = 0; i < lstValues.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = items;

                frm.X_Axis = gbContainer.Location.X + 650;
                frm.Y_Axis = gbContainer.Location.Y + 40;
                frm.W_Width = 300;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                ReturnItem = frm.SelItem;

                txtDeliveryAt.Text = ReturnItem.Text;
                // As in txtDesign_KeyDown, focus moves on before the empty-result check restores
                // the saved text.
                SendKeys.Send("{TAB}");

                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = checkvalue.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The list only opens when section SalesInvoiceNew, key Remarks1 reads exactly
                // "T". Any other value, including the default "F", leaves keys to behave normally
                // in txtTranRemarks.
                string V1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");

                if (V1 == "T")
                {

                    Weldano.AmisysItem ReturnItem;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks2";
                    // Transport remarks use keyword list 16.
                    frm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }
                    System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                    lstValues = Program.ObjKeywordDL.FillList(16);
                    System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                    for (int i = 0; i < lstValues.Count; i++)
                    {
                        items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = items;

                    // Position 195, 0 is fixed and does not follow gbContainer or the textbox.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();

                    ReturnItem = frm.SelItem;


                    // The dialog's text overwrites txtTranRemarks with no fallback to the earlier
                    // value, and a Tab then moves focus on.
                    txtTranRemarks.Text = ReturnItem.Text;
                    SendKeys.Send("{TAB}");

                }

                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Controlled by the Remarks2 INI flag. It loads keyword list 16, the same one used for
        /// transport remarks, and intKeyNo names that list.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // A value of exactly "T" is required; the default "F" or any other value leaves
                // txtRemarks as a plain textbox.
                string V2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (V2 == "T")
                {

                    Weldano.AmisysItem ReturnItem;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }
                    System.Collections.Generic.List<ABM6_Item.Keyword> lstValues = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                    lstValues = Program.ObjKeywordDL.FillList(16);
                    System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();


                    for (int i = 0; i < lstValues.Count; i++)
                    {
                        items.Add(new Weldano.AmisysItem(lstValues[i].KeyValue__Z_KeyValue, lstValues[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = items;

                    // The same fixed position and size are used as for the transport remarks list.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();

                    ReturnItem = frm.SelItem;


                    // The result overwrites txtRemarks with no fallback to the earlier text, then
                    // focus moves on.
                    txtRemarks.Text = ReturnItem.Text;
                    SendKeys.Send("{TAB}");

                }

                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtmtrs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            // The try block is empty, so this handler has no effect on the form.
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // A remarks entry such as "12x5" is treated as a quantity expression, and its
                // product is written to txtPcs when the field loses focus.
                string str = txtItemRemarks.Text;

                // Any of X, x, * or / counts as the separator, and all four multiply. "10/3" gives
                // 30, not a quotient.
                if (str.Contains('X') || str.Contains('x') || str.Contains('*') || str.Contains('/'))
                {
                    int i = 0;
                    int real = str.Length;

                    // When several separators appear, '*' wins, then '/', then 'X', then 'x', and
                    // only the first position of that character is used.
                    if (str.Contains('*'))
                    {
                        i = str.IndexOf('*');
                    }

                    else if (str.Contains('/'))
                    {
                        i = str.IndexOf('/');
                    }

                    else if (str.Contains('X'))
                    {
                        i = str.IndexOf('X');
                    }

                    else if (str.Contains('x'))
                    {
                        i = str.IndexOf('x');
                    }


                    int s = 0;
                    int n = 0;

                    // The text left of the separator and the text right of it must each parse as a
                    // whole int. "12x" or "a*3" throws, the catch reports it, and txtPcs keeps its
                    // old value.
                    s = int.Parse(str.Substring(0, i).ToString());
                    n = int.Parse(str.Substring(i + 1, real - (i + 1)).ToString());

                    // For example, "12*5" finds '*' at index 2, parses s = 12 and n = 5, and
                    // writes 60 into txtPcs. Text with no separator leaves txtPcs unchanged.
                    txtPcs.Text = (s * n).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The item list applies the same Enter-to-Tab rule as the form and the customer
                // list.
                if (e.KeyChar == '\r')
                {

                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This has the same Enter-to-Tab body as alstCustomer_KeyPress, under a second
                // handler name.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
