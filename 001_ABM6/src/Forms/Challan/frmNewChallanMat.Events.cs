/*
 * Event handlers for a challan entry form. They cover first-activation setup, lookup pop-ups that
 * fill text boxes from numbered keyword lists, Enter-to-Tab navigation, select-all on focus, item
 * and account list loading, per-cell grid edit rules, invoice and bale numbers taken from the
 * chosen sales type, and a piece count worked out from item remarks. Every handler wraps its work
 * in a catch-all that builds the shared LogMessage field, shows it in a message box and writes it
 * to the exception log, so a failure never leaves the handler. Get_InvNo needs cmbSales to hold a
 * selection, and alstItem_ShowList needs cmbGroup to hold one, before they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanMat : Form
    {
        /// <summary>
        /// Guards frmNewChallanMat_Activated so its setup runs once per form instance; it starts
        /// false and is only ever set to true.
        /// </summary>
        private bool isActivatedSetupDone = false;
        /// <summary>
        /// Runs the whole setup on the first activation only, so fields are cleared, lists
        /// filled and the invoice number fetched once; later activations keep the entered data.
        /// Clear_Controls runs before fill_comboSales so the sales-dependent fields are filled
        /// after clearing.
        /// </summary>
        private void frmNewChallanMat_Activated(object sender, EventArgs e)
        {
            try
            {
                if (isActivatedSetupDone) return;
                // The flag is set before any setup step, so if a step throws, the catch reports it
                // and later activations still skip the whole setup rather than retrying it.
                isActivatedSetupDone = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied before the lists are filled and the controls
                // cleared.
                Weldano.AmiTheme.ApplyTheme(this);// Apply Theme
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();
                Fill_ComboItemGrp();
                // The list is cleared before the two entries are added, so "Credit Sale" always
                // sits at index 0 and "Cash Sale" at index 1.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                Clear_Controls();
                fill_comboSales();
                Fill_PrintPreview_CheckBox();
                // A "New" challan starts at the customer list; any other SaveFlag value starts at
                // the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // txtTotal and txtP are made enabled and writable here, after Clear_Controls, and
                // get the same bold maroon Calibri look; only txtTotal is right-aligned.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                // The start entry goes through WriteFormLog and this end entry through WriteLog;
                // if a step throws, only the exception log gets a record.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Public entry point that moves keyboard focus to the item list, with the usual catch-all
        /// around it.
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
                // The field is passed by ref together with the key event, so KeyPressValidation
                // can work on the control itself and on e, for example by setting e.Handled.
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
                // Same validation as the piece-count box, applied to the rate box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does nothing; any event attached to this handler runs no code.
        /// </summary>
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
                // Opens the shared list dialog on keyword group 12. strKeyCode and intKeyNo are
                // set before ShowDialog so the dialog knows which list it shows.
                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "Transport";
                objItem.intKeyNo = 12;
                List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                // The list is fetched fresh on every click. Each keyword becomes one AmisysItem
                // built from its KeyValue__Z_KeyValue and GrpNo__Z_GrpNo, in the order FillList
                // returns them.
                objcheckitemlist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                for (int i = 0; i < objcheckitemlist.Count; i++)
                {
                    MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = MyItemCollections;
                // The pop-up is placed 20 pixels right of txtTransport's own location and is 320
                // by 350 in size.
                objItem.X_Axis = txtTransport.Location.X + 20;
                objItem.Y_Axis = txtTransport.Location.Y;
                objItem.W_Width = 320;
                objItem.H_Height = 350;
                // ShowDialog blocks until the dialog closes, so SelItem is read only after the
                // user has picked or left.
                objItem.ShowDialog();
                AmisysItem objSelItem;
                objSelItem = objItem.SelItem;
                // The box takes SelItem.Text as given, so an empty selection text empties the box.
                // If SelItem is null, reading Text throws and the catch reports it.
                txtTransport.Text = objSelItem.Text;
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
                // Same flow as btnTransport_Click but on keyword group 11, placed 20 pixels right
                // of txtDeliveryAt.
                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "DeliveryAt";
                objItem.intKeyNo = 11;
                List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                objcheckitemlist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                for (int i = 0; i < objcheckitemlist.Count; i++)
                {
                    MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = MyItemCollections;
                objItem.X_Axis = txtDeliveryAt.Location.X + 20;
                objItem.Y_Axis = txtDeliveryAt.Location.Y;
                objItem.W_Width = 320;
                objItem.H_Height = 350;
                objItem.ShowDialog();
                AmisysItem objSelItem;
                objSelItem = objItem.SelItem;
                // Overwrites txtDeliveryAt with the chosen text, and keeps no copy of the earlier
                // value.
                txtDeliveryAt.Text = objSelItem.Text;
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
                // Selecting the whole text on entry lets the next keystroke replace the old value
                // instead of being added to it.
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
                // Same select-all on entry for the rate box.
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
                // Same select-all on entry for the item remarks box, so a new "pcs x meter" entry
                // replaces the old one before txtItemRemarks_Leave parses it.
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
                // Same select-all on entry for the challan number box.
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
                // Same select-all on entry for the LR number box, which is where an existing
                // challan starts its focus.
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
                // Same select-all on entry for the number-of-bales box.
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does nothing; any event attached to this handler runs no code.
        /// </summary>
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmNewChallanMat_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is carriage return. Sending a Tab keystroke makes Enter move to the
                // next control in tab order, and other keys pass through untouched.
                if (e.KeyChar == (char)13)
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
                // Enter in the customer list is also turned into a Tab, moving on from the
                // customer to the next control.
                if (e.KeyChar == (char)13)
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
        /// <summary>
        /// Loads the item list for the group chosen in cmbGroup. cmbGroup must have a selected
        /// AmisysItem whose Value converts to an int, or the cast and conversion throw into the
        /// catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The list is placed at fixed offsets from gbContainer's location: 113 pixels
                // right and 175 pixels down, 300 by 350 in size.
                alstItem.X_Axis = gbContainer.Location.X + 113;
                alstItem.Y_Axis = gbContainer.Location.Y+ 175;
                alstItem.W_Width = 300;
                alstItem.H_Height = 350;

                ABM6_Item.Item objItem = new ABM6_Item.Item();
                AmisysItem qselitem = (AmisysItem)cmbGroup.SelectedItem;
                // The selected group's Value becomes the item group number; a Value that does not
                // convert to an int throws into the catch.
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(qselitem.Value);
                List<ABM6_Item.Item> chalanItemList = new List<ABM6_Item.Item>();

                // Only items of the chosen group are requested, with the "I" argument passed as
                // shown.
                chalanItemList = Program.ObjItemDL.comboItem(objItem.GroupNo__IM_GrpNo, "I");

                List<AmisysItem> MyItemCollections = new List<AmisysItem>();


                // An empty result shows a warning, clears any list left from an earlier group and
                // sends focus back to cmbGroup, so the user can pick another group. The earlier
                // return keeps the list from being set to an empty collection.
                if (chalanItemList.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }


                for (int i = 0; i < chalanItemList.Count; i++)
                {
                    // Each item contributes its name and its id converted to int. An id outside
                    // the int range makes Convert.ToInt32 throw, and the catch reports it.
                    MyItemCollections.Add(new AmisysItem(chalanItemList[i].Name__IM_ItemName,
                        Convert.ToInt32(chalanItemList[i].Id__IM_ItemId)));
                }
                alstItem.Items = MyItemCollections;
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
                // The whole grid's ReadOnly flag is reset on every cell entered, so editability
                // follows the cell the user is on rather than being set per cell.
                DataGridViewCell Cell = dataGridView1.CurrentCell;
                int RCount = dataGridView1.Rows.Count;
                int col = Cell.ColumnIndex;
                int row = Cell.RowIndex;
                // When column 10 of the current row is null, ReadOnly is left as the last cell
                // entered set it.
                if (dataGridView1[10, row].Value != null)
                {
                    // Editable only when all three hold: the column is 34, the row is not the last
                    // one, and column 10 is not "I". For example, column 34 on row 1 of 5 with a
                    // non-"I" value is editable, while the same column on row 4 of 5 stays
                    // read-only.
                    if (col != 34 || row == RCount - 1 || dataGridView1[10, row].Value.ToString() == "I")
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    // Then overrides the first rule: on an "I" row, columns 28 and 36 become
                    // editable on any row, including the last one. An "I" row at column 34 stays
                    // read-only.
                    if ((dataGridView1[10, row].Value.ToString() == "I" && col == 28) || (col == 36 && dataGridView1[10, row].Value.ToString() == "I"))
                    {
                        dataGridView1.ReadOnly = false;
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
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be put back if the dialog returns an empty
                // selection.
                string val = txtTransport.Text.ToString();

                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "Transport";
                objItem.intKeyNo = 12;
                // Key values 65 to 90 are the A to Z key codes, so a letter key seeds the dialog's
                // search with that letter's key name, for example "T". Any other key, including
                // arrows or Tab, still opens the dialog, only without a seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                objcheckitemlist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                for (int i = 0; i < objcheckitemlist.Count; i++)
                {
                    MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = MyItemCollections;
                // This keyboard-driven pop-up is placed relative to gbContainer, 110 pixels right
                // and 100 pixels down, not next to txtTransport as the button click does.
                objItem.X_Axis = gbContainer.Location.X + 110;
                objItem.Y_Axis = gbContainer.Location.Y + 100;
                objItem.W_Width = 300;
                objItem.H_Height = 350;
                // Tells the dialog whether Enter opened it, as a flag separate from the seed text.
                if (e.KeyCode == Keys.Return) objItem.EnterKeyPressed = true; else objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                AmisysItem objSelItem;
                objSelItem = objItem.SelItem;
                txtTransport.Text = objSelItem.Text;
                // The Tab is sent to move on after the pick. It is queued as a keystroke, and the
                // fallback below runs before that keystroke is processed.
                SendKeys.Send("{TAB}");
                // An empty pick restores the text saved at the start, so dismissing the dialog
                // does not wipe an earlier entry.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = val.ToString();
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
                // The global SelectedItemId is updated on every selection change, including ids of
                // zero or below, before the positive-id check.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    // Only for a positive id: the cut is reset to "4.5" each time and the item
                    // record is read by its id.
                    txtCut.Text = "4.5";
                    objItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                    // A zero SaleRate1 leaves txtRate with whatever it held before, so the
                    // previous item's rate can remain.
                    if (objItem.SaleRate1__IM_SRate1 != 0)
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
                // The account list pop-up sits 650 pixels right and 20 down from gbContainer, 300
                // by 350 in size.
                alstHaste.X_Axis = gbContainer.Location.X + 650;
                alstHaste.Y_Axis = gbContainer.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                // Only accounts in the group numbered Program.oGlobal.GrpHaste are listed; the
                // group number is passed as a string.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewChallanMat_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same keyword pop-up flow as txtTransport_KeyDown, here on keyword group 15,
                // placed 310 right and 180 down from gbContainer, with the previous text restored
                // on an empty pick.
                string val = txtDesign.Text.ToString();

                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "Design No";
                objItem.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                objcheckitemlist = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                for (int i = 0; i < objcheckitemlist.Count; i++)
                {
                    MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = MyItemCollections;
                objItem.X_Axis = gbContainer.Location.X + 310;
                objItem.Y_Axis = gbContainer.Location.Y + 180;
                objItem.W_Width = 300;
                objItem.H_Height = 350;
                if (e.KeyCode == Keys.Return) objItem.EnterKeyPressed = true; else objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                AmisysItem objSelItem;
                objSelItem = objItem.SelItem;
                txtDesign.Text = objSelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = val.ToString();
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
                // Each change of sales type recomputes the prefix, invoice number and bale number,
                // overwriting what those boxes held.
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
                // Text2 of the selected sales item becomes the prefix. With no selection, the cast
                // gives null and reading Text2 throws into the catch, leaving the boxes as they
                // were.
                string text2 = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
                txtPrefix.Text = text2;
                string prefix = txtPrefix.Text;
                // The number returned for this prefix is shown in txtInvNo and then read back from
                // that box, so txtInvNo must hold an int-convertible value or Convert.ToInt32
                // throws here.
                txtInvNo.Text = Convert.ToString(ObjChallanDL.GetInvNoTypeWise(prefix));
                int id = (Convert.ToInt32(txtInvNo.Text.ToString()));
                // The formatted invoice number comes from that integer, and the bale number is set
                // to the same text.
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(id);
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
                // Same keyword pop-up flow on keyword group 11, placed 650 right and 40 down from
                // gbContainer, 320 by 350, with the saved text restored on an empty pick.
                string val = txtDeliveryAt.Text.ToString();

                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "DeliveryAt";
                objItem.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                objcheckitemlist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                for (int i = 0; i < objcheckitemlist.Count; i++)
                {
                    MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                }
                objItem.Myitems = MyItemCollections;
                objItem.X_Axis = gbContainer.Location.X + 650;
                objItem.Y_Axis = gbContainer.Location.Y + 40;
                objItem.W_Width = 320;
                objItem.H_Height = 350;
                if (e.KeyCode == Keys.Return) objItem.EnterKeyPressed = true; else objItem.EnterKeyPressed = false;
                objItem.ShowDialog();
                AmisysItem objSelItem;
                objSelItem = objItem.SelItem;
                txtDeliveryAt.Text = objSelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = val.ToString();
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
                // The pop-up only opens when Remarks1 under SalesInvoiceNew in the company ini
                // reads exactly "T"; a missing key gives "F". In every other case the key goes to
                // the box as normal typing.
                string staff = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (staff == "T")
                {
                    // The list comes from keyword group 16 and is placed at the fixed point 195, 0
                    // rather than relative to a control. EnterKeyPressed is not set here.
                    ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                    objItem.strKeyCode = "Remarks2";
                    objItem.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objItem.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                    objcheckitemlist = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                    for (int i = 0; i < objcheckitemlist.Count; i++)
                    {
                        MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                    }
                    objItem.Myitems = MyItemCollections;
                    objItem.X_Axis = 195;
                    objItem.Y_Axis = 0;
                    objItem.W_Width = 300;
                    objItem.H_Height = 350;
                    objItem.ShowDialog();
                    AmisysItem objSelItem;
                    objSelItem = objItem.SelItem;
                    // The pick replaces the text with no saved copy, so an empty selection empties
                    // txtTranRemarks before the Tab moves on.
                    txtTranRemarks.Text = objSelItem.Text;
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
        /// Gated by Remarks2 in the company ini under SalesInvoiceNew, with the same "F" default
        /// when the key is missing. The list is filled from keyword list 16, the group intKeyNo
        /// names just below.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string staff = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (staff == "T")
                {
                    ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                    objItem.strKeyCode = "Remarks";
                    objItem.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objItem.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> objcheckitemlist = new List<ABM6_Item.Keyword>();
                    objcheckitemlist = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> MyItemCollections = new List<AmisysItem>();
                    for (int i = 0; i < objcheckitemlist.Count; i++)
                    {
                        MyItemCollections.Add(new AmisysItem(objcheckitemlist[i].KeyValue__Z_KeyValue, objcheckitemlist[i].GrpNo__Z_GrpNo));
                    }
                    objItem.Myitems = MyItemCollections;
                    objItem.X_Axis = 195;
                    objItem.Y_Axis = 0;
                    objItem.W_Width = 300;
                    objItem.H_Height = 350;
                    objItem.ShowDialog();
                    AmisysItem objSelItem;
                    objSelItem = objItem.SelItem;
                    // The pick replaces txtRemarks with no saved copy of the earlier text, then
                    // the Tab moves on.
                    txtRemarks.Text = objSelItem.Text;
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

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // Parses a remark of the form count, separator, count, and writes their product to
                // txtPcs. For example, "10x5" gives 50 and "3*20" gives 60.
                var itemremstr = txtItemRemarks.Text;
                if (itemremstr.Contains('X') || itemremstr.Contains('x') || itemremstr.Contains('*') || itemremstr.Contains('/'))
                {
                    int pos = 0;
                    int length = itemremstr.Length;
                    // Separator priority is '*', then '/', then 'X', then 'x', each at its first
                    // occurrence. In "2*3x4", the '*' splits it into "2" and "3x4", and the right
                    // side then fails to parse.
                    if (itemremstr.Contains('*') ) pos = itemremstr.IndexOf('*');
                    else if (itemremstr.Contains('/')) pos = itemremstr.IndexOf('/');
                    else if (itemremstr.Contains('X')) pos = itemremstr.IndexOf('X');   
                    else if (itemremstr.Contains('x')) pos = itemremstr.IndexOf('x');

                    int pcs=0;
                    int meter=0;
                    // Both sides must be plain integers. Text such as "2.5x4", extra spaces around
                    // digits or an empty side makes Int32.Parse throw, the catch shows the
                    // message, and txtPcs is left unchanged.
                    pcs = Int32.Parse(itemremstr.Substring(0, pos).ToString());
                    meter = int.Parse(itemremstr.Substring(pos + 1, length - (pos + 1)).ToString());
                    // The product uses int arithmetic, so values whose product exceeds the int
                    // range wrap around without an error.
                    txtPcs.Text = (pcs * meter).ToString();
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

        /// <summary>
        /// Does nothing; text changes in txtRemarks run no code.
        /// </summary>
        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDesign_TextChanged(object sender, EventArgs e)
        {

        }

    }
}
