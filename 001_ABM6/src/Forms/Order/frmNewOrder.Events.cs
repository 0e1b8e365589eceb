/*
 * Handles the events of the new-order form. It runs a one-time set-up on first activation and
 * opens pick-list pop-ups that fill text boxes from keyword groups. It also turns Enter into Tab,
 * selects all text on entry, filters keys in numeric fields, decides which order-grid cells may be
 * edited, and derives values from the item list, the sales combo and the item remarks. The
 * pick-list handlers share one path: read a keyword group through Program.ObjKeywordDL.FillList,
 * wrap each entry as an AmisysItem, give them to a modal frmList placed near a field, and copy its
 * SelItem text back. Shared state is the m_bActivatedOnce flag, the LogMessage string written by
 * every catch block, and SaveFlag, which picks the first focused control. Most handlers catch
 * their own exceptions, show the message and log it, so a failed step leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using IxveRix.DataLayer;
using System.Reflection;


namespace ABM_6.Forms.Order
{
    public partial class frmNewOrder : Form
    {
        /// <summary>
        /// This flag is set on the first activation and is never cleared in this file. Every later
        /// activation returns right after the start log entry.
        /// </summary>
        private bool m_bActivatedOnce = false;
        /// <summary>
        /// Runs every time the form is activated, but the set-up below runs only on the first
        /// activation. Columns are added, controls cleared and the combos filled once, so work in
        /// progress is kept when the user comes back to this window.
        /// </summary>
        private void frmNewOrder_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is written before the guard, so every activation is logged. The
                // end entry below is written only when the set-up actually runs.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (m_bActivatedOnce) return;
                // The flag is raised before any set-up step runs. If a later step throws, the
                // catch reports it and the next activation still skips the set-up rather than
                // retrying it.
                m_bActivatedOnce = true;

                // The theme is applied first, so the colours, fonts and alignment set further down
                // for txtTotal and txtP are the values that remain, whatever the theme gave those
                // boxes.
                AmiTheme.ApplyTheme(this);
                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Making btnCancel the form's CancelButton lets the Escape key click it, as
                // Windows Forms does for any cancel button.
                CancelButton = btnCancel;
               
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                
                Fill_ComboItemGrp();

                // "New" puts the caret on the customer list. Any other SaveFlag value starts the
                // user at txtLrNo instead.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                
                // txtTotal and txtP are made editable and styled here, after the theme. Both get
                // maroon bold Calibri 10, and txtTotal is also right-aligned.
                txtTotal.Enabled = true ;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                

            }
            catch (Exception ex)
            {
                // Each catch in this file follows the same pattern. It builds LogMessage from the
                // form name, the current method name (read by reflection), the exception message
                // and its source. It then shows that text and writes it to the exception log, so
                // the exception never leaves the event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// This method is public, so callers outside the form can put the caret on alstItem. A
        /// failure to focus is reported like any other error.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref together with the key event. The filtering rule lives
                // in KeyPressValidation, which txtRate_KeyPress shares.
                KeyPressValidation(ref txtPcs, e);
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
                // The rate box goes through the same KeyPressValidation as txtPcs, so both fields
                // accept the same keys.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// This is the button path to the transport pick list. It builds the same list as
        /// txtTransport_KeyDown, but sets no typed letter and no Enter flag, and does not send Tab
        /// afterwards.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList oList = new frmList();
                oList.strKeyCode = "Transport";                                
                // The key number here and the FillList argument below are both 12. Keep the two
                // equal when changing the group.
                oList.intKeyNo = 12;
                List<Keyword> lstUserItem = new List<Keyword>();
                // The empty list created on the line above is replaced at once by the one FillList
                // returns.
                lstUserItem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstUser = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its key value and group number,
                // the form frmList takes through Myitems.
                for (int i = 0; i < lstUserItem.Count; i++)
                {
                    lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = lstUser;

                // The pop-up sits 20 pixels to the right of txtTransport's Location and at the
                // same Y. Location is measured within the box's parent control.
                oList.X_Axis = txtTransport.Location.X + 20;
                oList.Y_Axis = txtTransport.Location.Y;
                oList.W_Width = 320;
                oList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // picks an entry or dismisses the list.
                oList.ShowDialog();
                SelItem = oList.SelItem;

                // Copies the chosen text back only when something was chosen, so closing the list
                // without a choice keeps the old text, as the key-down path does.
                if (SelItem != null && !string.IsNullOrEmpty(SelItem.Text))
                    txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler runs the same flow as btnTransport_Click for the delivery list, group 11,
        /// anchored on txtDeliveryAt. The chosen text is copied back only when one was picked.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList oList = new frmList();
                oList.strKeyCode = "DeliveryAt";
                oList.intKeyNo = 11;
                List<Keyword> lstUserItem = new List<Keyword>();
                lstUserItem = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstUser = new List<AmisysItem>();
                for (int i = 0; i < lstUserItem.Count; i++)
                {
                    lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = lstUser;

                oList.X_Axis = txtDeliveryAt.Location.X + 20;
                oList.Y_Axis = txtDeliveryAt.Location.Y;
                oList.W_Width = 320;
                oList.H_Height = 350;
                oList.ShowDialog();
                SelItem = oList.SelItem;

                if (SelItem != null && !string.IsNullOrEmpty(SelItem.Text))
                    txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {


        }

        /// <summary>
        /// Selecting all on entry lets a typed number replace the old value instead of being
        /// inserted into it. The Enter handlers below do the same for their boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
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
                // Same select-on-entry as txtPcs, so a new rate overwrites the old one.
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // The item remarks are selected whole, so a new size expression replaces the last
                // one before txtItemRemarks_Leave parses it.
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Enter is turned into Tab so the user can move through fields with Enter. The form sees
        /// keys typed in child controls only when KeyPreview is on, which is why several controls
        /// below repeat this handling.
        /// </summary>
        private void frmNewOrder_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // SendKeys.Send posts a Tab key to the active control. Focus then moves to the
                    // next control in tab order.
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

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same Enter-to-Tab as the form handler, for the customer list.
                // alstCustomer_KeyPress_1 further down repeats it.
                if (e.KeyChar == (char)Keys.Enter)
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
        /// Before the item list opens, this sets its position (offsets from gbContainer), the
        /// company object and the group from cmbGroup.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 140;
                alstItem.Y_Axis = gbContainer.Location.Y + 292;
                alstItem.objCmp = Program.MyCmp2;
                // The cast expects cmbGroup.SelectedItem to be an AmisysItem. With nothing
                // selected, reading Value throws, the catch shows the error, and GrpNo keeps its
                // last value.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs each time the current cell changes and sets ReadOnly on the whole grid from the
        /// cell just entered. Only column 34 is editable, and not on the last row or on rows whose
        /// column 10 holds "I". For example, entering column 34 on row 2 of 5 rows with any other
        /// value in column 10 makes the grid editable; moving to column 3 locks it again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dcl = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int col = dcl.ColumnIndex;
                int row = dcl.RowIndex;

                // The order of the tests matters. Column 10 is read only when the cell is in
                // column 34 and not on the last row, so the last row's column 10 is never read
                // here.
                if (col != 34 || row == rowCount - 1 || dataGridView1[10, row].Value.ToString()=="I")
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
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


        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtTransport opens the transport pick list. Letters A to Z (KeyValue
        /// 65 to 90) are also handed over as InputText, so typing a letter opens the list with that
        /// letter already given.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {


                // The old text is saved before the list opens, so it can be put back if the pick
                // comes back empty.
                string currText = txtTransport.Text.ToString();

                AmisysItem SelItem;
                frmList oList = new frmList();

                oList.strKeyCode = "Transport";
                oList.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // KeyCode.ToString() gives the key's name. For A to Z this is the single
                    // capital letter, whether or not Shift is held.
                    oList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstUserItem = new List<Keyword>();
                lstUserItem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstUser = new List<AmisysItem>();
                for (int i = 0; i < lstUserItem.Count; i++)
                {
                    lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = lstUser;
                oList.X_Axis = txtTransport.Location.X + 20;
                oList.Y_Axis = txtTransport.Location.Y;

                oList.W_Width = 320;
                oList.H_Height = 350;
                // EnterKeyPressed tells frmList whether Return was the key that opened it.
                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                oList.ShowDialog();
                SelItem = oList.SelItem;

                // The text is first overwritten with the pick, then restored from currText below
                // if that left the box empty. For example, with old text "ROAD" and an empty pick
                // text, the box shows "ROAD" again.
                txtTransport.Text = SelItem.Text;

                // SendKeys.Send does not wait for the key to be handled, so the restore check
                // below still runs before focus moves on.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = currText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs when the item list's selection changes. It stores the id in the global
        /// SelectedItemId and, for a real id, fills txtCut and txtRate from the item record.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                // An id of zero or less counts as no item. Nothing is read, and txtCut and txtRate
                // keep their values.
                if(alstItem.SelId>0){
                    ABM6_Item.Item m = new ABM6_Item.Item();
                    // txtCut is reset to the fixed "4.5" on every item choice, before the record
                    // is read.
                    txtCut.Text = "4.5";
                    // SelId is turned into a string and parsed as a long because ReadItem takes a
                    // long. The Item created on the line above is replaced by the one ReadItem
                    // returns.
                    m = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A sale rate of 0 leaves txtRate unchanged, so a rate typed earlier stays.
                    // Any non-zero rate replaces it.
                    if (m.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = m.SaleRate1__IM_SRate1.ToString();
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before the haste list opens, this sets its position and size, the company object and the
        /// section name, and takes its group from the global GrpHaste value.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {

                alstHaste.X_Axis = gbContainer.Location.X + 590;
                alstHaste.Y_Axis = gbContainer.Location.Y + 140;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.strSectionName = "UserAccountList12";

                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewOrder_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same pick-list flow as txtTransport_KeyDown, for design numbers from group 15. The
        /// pop-up is placed from txtTranRemarks' Location, and an empty pick restores the design
        /// text typed before.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {


                string currText = txtDesign.Text.ToString();

                AmisysItem SelItem;
                frmList oList = new frmList();

                oList.strKeyCode = "Design No";
                oList.intKeyNo = 15;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstUserItem = new List<Keyword>();
                lstUserItem = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> lstUser = new List<AmisysItem>();
                for (int i = 0; i < lstUserItem.Count; i++)
                {
                    lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = lstUser;
                oList.X_Axis = txtTranRemarks.Location.X + 20;
                oList.Y_Axis = txtTranRemarks.Location.Y;

                oList.W_Width = 320;
                oList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                oList.ShowDialog();
                SelItem = oList.SelItem;

                txtDesign.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = currText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A change of sales type copies the selected item's Text2 into txtPrefix. It then fills
        /// txtInvNo with what ObjOrderDL.GetInvNoTypeWise returns for that type.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // int.Parse throws on a non-numeric Value. The catch then reports it before the
                // prefix or invoice number is changed.
                int l_strID = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                string typ = (((AmisysItem)cmbSales.SelectedItem).Text2.ToString());

                txtPrefix.Text = typ;
                txtInvNo.Text = Convert.ToString(ObjOrderDL.GetInvNoTypeWise(typ));
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list flow for the delivery list, group 11. The pop-up is placed from
        /// txtTransport's Location, and the old text is restored when the pick is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {


                string currText = txtDeliveryAt.Text.ToString();

                AmisysItem SelItem;
                frmList oList = new frmList();

                oList.strKeyCode = "DeliveryAt";
                oList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstUserItem = new List<Keyword>();
                lstUserItem = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstUser = new List<AmisysItem>();
                for (int i = 0; i < lstUserItem.Count; i++)
                {
                    lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = lstUser;
                oList.X_Axis = txtTransport.Location.X + 20;
                oList.Y_Axis = txtTransport.Location.Y;

                oList.W_Width = 320;
                oList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                oList.ShowDialog();
                SelItem = oList.SelItem;

                txtDeliveryAt.Text = SelItem.Text;

                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = currText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// The remarks pick list opens only when the company ini has Remarks1 = "T" in section
        /// SalesInvoiceNew. When the key is missing, "F" is used, the handler does nothing, and the
        /// key reaches the box as usual.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string show = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");

                if (show == "T")
                {
                    AmisysItem SelItem;
                    frmList oList = new frmList();

                    oList.strKeyCode = "Remarks2";
                    // The key number here and the FillList argument below are both 16, so keep
                    // them equal if the group changes.
                    oList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> lstUserItem = new List<Keyword>();
                    lstUserItem = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> lstUser = new List<AmisysItem>();
                    for (int i = 0; i < lstUserItem.Count; i++)
                    {
                        lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                    }

                    oList.Myitems = lstUser;
                    // The list opens at fixed coordinates with width 300, unlike the transport
                    // list, which follows its text box.
                    oList.X_Axis = 195;
                    oList.Y_Axis = 00;

                    oList.W_Width = 300;
                    oList.H_Height = 350;
                    oList.ShowDialog();
                    SelItem = oList.SelItem;

                    // There is no restore of the old text here, so an empty pick leaves
                    // txtTranRemarks empty before Tab moves focus on.
                    txtTranRemarks.Text = SelItem.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same flow as txtTranRemarks_KeyDown, gated by the Remarks2 ini key and writing into
        /// txtRemarks.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string show = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (show == "T")
                {
                    AmisysItem SelItem;
                    frmList oList = new frmList();

                    oList.strKeyCode = "Remarks";
                    // The key number set on the list is 16, the group the items come from below.
                    oList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> lstUserItem = new List<Keyword>();
                    lstUserItem = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> lstUser = new List<AmisysItem>();
                    for (int i = 0; i < lstUserItem.Count; i++)
                    {
                        lstUser.Add(new AmisysItem(lstUserItem[i].KeyValue__Z_KeyValue, lstUserItem[i].GrpNo__Z_GrpNo));
                    }

                    oList.Myitems = lstUser;
                    oList.X_Axis = 195;
                    oList.Y_Axis = 00;

                    oList.W_Width = 300;
                    oList.H_Height = 350;
                    oList.ShowDialog();
                    SelItem = oList.SelItem;

                    // As with the other remarks box, the pick text replaces the box content even
                    // when empty.
                    txtRemarks.Text = SelItem.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the item remarks hold two whole numbers joined by X, x, * or /, the numbers are
        /// multiplied into txtPcs. For example, "12x5" splits at index 2 into 12 and 5, and txtPcs
        /// becomes "60". The '/' separator also multiplies, so "10/3" gives "30". Text with none of
        /// these characters leaves txtPcs alone.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {

                string l_AttributeValue = txtItemRemarks.Text;

                if ((l_AttributeValue.Contains('X') || l_AttributeValue.Contains('x') || l_AttributeValue.Contains('*') || l_AttributeValue.Contains('/')))
                {
                    int SplitIndex = 0;
                    int MID1Length = l_AttributeValue.Length;

                    // Separators are tried in this order: '*', then '/', then 'X', then 'x', each
                    // at its first occurrence. For "2x3*4" the split is at '*', index 3, so the
                    // left part "2x3" fails int.Parse and the catch reports it.
                    if (l_AttributeValue.Contains('*'))
                    {
                        SplitIndex = l_AttributeValue.IndexOf('*');
                    }
                    else if (l_AttributeValue.Contains('/'))
                    {
                        SplitIndex = l_AttributeValue.IndexOf('/');
                    }
                    else if (l_AttributeValue.Contains('X'))
                    {
                        SplitIndex = l_AttributeValue.IndexOf('X');
                    }
                    else if (l_AttributeValue.Contains('x'))
                    {
                        SplitIndex = l_AttributeValue.IndexOf('x');
                    }

                    int firstVal = 0;
                    int secVal = 0;

                    // int.Parse accepts spaces around a number, so " 12 x 5 " still works. A
                    // missing side, such as "x5", gives an empty string, which throws and leaves
                    // txtPcs unchanged.
                    firstVal = int.Parse(l_AttributeValue.Substring(0, SplitIndex).ToString());
                    // The length MID1Length - (SplitIndex + 1) takes everything after the
                    // separator to the end of the text.
                    secVal = int.Parse(l_AttributeValue.Substring(SplitIndex + 1, MID1Length - (SplitIndex + 1)).ToString());

                    txtPcs.Text = (firstVal * secVal).ToString();
                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Enter in the item list is turned into Tab, like the customer list and the
                // form-level handler.
                if (e.KeyChar == (char)Keys.Enter)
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

        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Attaches a key filter to the grid's editing control when a cell starts editing. Column 3
        /// gets AmiGridView.AllowAll and column 34 gets AmiGridView.CheckKeyDigitForInvoice; other
        /// columns get no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dcl = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int col = dcl.ColumnIndex;
                int row = dcl.RowIndex;

                // This test passes for column 34, for the last row, or for any row whose column 10
                // is not "I". Column 10 is read only when the first two tests fail.
                if (col == 34 || row == rowCount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (col == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 and Backspace (char 8) reach txtInvNo. Any other key, such as
            // '-' or '.', is marked handled and dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) //(Ascii 8 is = Backspace)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}
