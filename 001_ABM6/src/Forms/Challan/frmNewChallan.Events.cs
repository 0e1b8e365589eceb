/*
 * Event handlers for the new-challan form, covering setup on activation, keyboard flow, pick
 * lists, invoice numbering and a pieces shortcut. On its first activation the form builds its grid
 * columns, item groups, cash/credit choices and sale types and clears its inputs; on every
 * activation it reapplies theme, user rights, print-preview state, focus and the look of the total
 * fields. Transport, delivery, design and remarks boxes open the modal MDI.frmList picker, filled
 * from the keyword list for a fixed key number (12, 11, 15 or 16), and copy the chosen text back.
 * Choosing a sale type derives the prefix, invoice number and bale number through ObjChallanDL.
 * Most handlers catch any exception, build LogMessage from the form name, method name, message and
 * source, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Challan;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallan : Form
    {
        /// <summary>
        /// Set to true on the first pass through frmNewChallan_Activated so the one-time setup is
        /// skipped on later activations. Nothing in these handlers sets it back to false.
        /// </summary>
        private bool bActivatedOnce = false;

        /// <summary>
        /// Activated runs each time the form regains focus, not only when it first opens. So the
        /// columns, group list and sale types are built and Clear_Controls runs only the first time.
        /// </summary>
        private void frmNewChallan_Activated(object sender, EventArgs e)
        {
            try
            {

                // The start entry goes through WriteFormLog, but the end entry further down goes
                // through WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and user rights are reapplied on every activation, not only the first, so
                // the form reflects them again each time it regains focus.
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Escape anywhere on the form now acts as a click on btnCancel.
                this.CancelButton = btnCancel;

                if (!bActivatedOnce)
                {
                    // The flag is set before the setup calls run. If any of them throws, the catch
                    // shows the error and later activations do not retry the setup.
                    bActivatedOnce = true;
                    AddColumns();
                    Fill_ComboItemGrp();
                    // Clearing first leaves exactly two entries, with index 0 as "Credit Sale" and
                    // index 1 as "Cash Sale", whatever the designer put there.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Items.Add("Cash Sale");
                    Clear_Controls();

                    // Sale types are filled after Clear_Controls. If filling selects an entry,
                    // cmbSales_SelectedIndexChanged runs Get_InvNo and sets the prefix and
                    // numbers.
                    this.fill_comboSales();
                }

                // Runs on every activation, outside the one-time block, so the print-preview
                // checkbox is refreshed each time the form is shown again.
                this.Fill_PrintPreview_CheckBox();

                // Only SaveFlag "New" starts at the customer list. Any other value starts at the
                // LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();

                }

                // The total and P boxes are re-enabled and made editable on each activation, in
                // bold maroon Calibri 10. This undoes any disabling or restyling done while the
                // form was in the background.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;


                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Shared error pattern: the message is kept in the LogMessage field, shown in a
                // message box and written to the exception log, so the handler returns normally
                // instead of letting the exception escape.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Public entry point that moves focus to the item list, usable by code outside these
        /// handlers after a line is processed.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref together with the event args, so
                // KeyPressValidation can decide, for example by setting e.Handled, whether the
                // typed character reaches txtPcs.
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
                // Same check as for txtPcs, applied to the rate box.
                KeyPressValidation(ref txtRate, e);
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


                // Button-driven transport picker. It loads keyword list 12, wraps each keyword as
                // an AmisysItem of key value and group number, and shows the list modally just
                // right of txtTransport.
                Weldano.AmisysItem oA;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                oList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> oList1 = new List<AmisysItem>();
                for (int i = 0; i < oList.Count; i++)
                {
                    // Each Keyword becomes an AmisysItem of its key value and group number, the
                    // shape the picker's Myitems expects.
                    oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = oList1;
                // Placed 20 pixels right of the text box's own position, at a fixed 320 by 350
                // size.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                oA = frm.SelItem;

                // Unlike txtTransport_KeyDown, this has no fallback to the earlier text. Whatever
                // SelItem.Text holds replaces the box contents, and a null SelItem throws and is
                // reported by the catch.
                txtTransport.Text = oA.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {

                // Same picker flow as the transport button, but for keyword list 11
                // ("DeliveryAt"), placed beside txtDeliveryAt.
                Weldano.AmisysItem oA;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                oList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> oList1 = new List<AmisysItem>();
                for (int i = 0; i < oList.Count; i++)
                {
                    oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = oList1;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                oA = frm.SelItem;
                txtDeliveryAt.Text = oA.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Selecting all on entry lets the first keystroke replace the old value. The
                // handlers that follow do the same for rate, item remarks, challan number, LR
                // number and bale count.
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

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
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
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void frmNewChallan_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turns Enter into Tab so Enter walks through the fields. The form-level KeyPress
                // only sees keys that child controls pass up when KeyPreview is on.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the customer list moves focus to the next control, the same as Tab.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        #region alstItem Value Changed

        private void alstItem_ShowList()
        {
            try
            {
                // The item list pops up at a fixed offset of (120, 290) from gbContainer's
                // top-left corner.
                alstItem.X_Axis = gbContainer.Location.X + 120;
                alstItem.Y_Axis = gbContainer.Location.Y + 290;
                // cmbGroup must have a selected AmisysItem. If not, the cast or Value throws and
                // the error is shown.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // The company INI value Common/ItemFilter is passed as text, with "false" when the
                // key is absent. The list receives the string, not a parsed bool.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oDataGridViewCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int I = oDataGridViewCell.ColumnIndex;
                int J = oDataGridViewCell.RowIndex;
                // Example: in a five-row grid, entering row 2, column 34 where column 10 holds "R"
                // makes the grid editable; the same cell with "I" in column 10, or any cell in row
                // 4 (the last one), makes it read-only.
                if (I == 34)
                {
                    if (J != rowCount - 1)
                    {
                        // ReadOnly is set on the whole grid, not on the cell, so the choice lasts
                        // until the next CellEnter. A null Value in column 10 throws on ToString
                        // and is reported by the catch.
                        if (dataGridView1[10, J].Value.ToString() == "I")
                        {
                            dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = false;
                        }

                    }
                    else
                        dataGridView1.ReadOnly = true;

                }
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The text is kept before the picker opens so it can be put back if the picker
                // returns nothing.
                string sInput = txtTransport.Text.ToString();
                Weldano.AmisysItem oA;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. KeyCode.ToString gives the letter,
                // for example Keys.T gives "T", which seeds the picker's search text. Other keys
                // open the picker with no seed.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                oList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> oList1 = new List<AmisysItem>();
                for (int i = 0; i < oList.Count; i++)
                {
                    oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = oList1;
                frm.X_Axis = gbContainer.Location.X + 120;
                frm.Y_Axis = gbContainer.Location.Y + 90;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // Tells the picker whether it was opened by Enter rather than by a letter or other
                // key.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;

                else frm.EnterKeyPressed = false;


                frm.ShowDialog();
                oA = frm.SelItem;

                txtTransport.Text = oA.Text;

                // If the chosen text is empty, the text typed before the picker opened is
                // restored. Example: with "Road" typed and the picker closed on an empty entry,
                // the box shows "Road" again.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = sInput.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The selected id is stored globally even when it is zero or negative. Only a
                // positive id loads the item.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item oIm = new ABM6_Item.Item();
                    // Cut is reset to 4.5 for every newly chosen item, overwriting any value typed
                    // earlier.
                    txtCut.Text = "4.5";
                    oIm = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A sale rate of zero leaves the current rate box untouched. Example: SelId 17
                    // with SaleRate1 of 250 puts "250" in txtRate, while a rate of 0 keeps
                    // whatever was typed.
                    if (oIm.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = oIm.SaleRate1__IM_SRate1.ToString();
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The list appears at (650, 20) from gbContainer. Its items are reloaded from the
                // accounts in group GrpHaste every time it is shown, so new accounts appear
                // without reopening the form.
                alstHaste.X_Axis = gbContainer.Location.X + 650;
                alstHaste.Y_Axis = gbContainer.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.
                    ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewChallan_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Design picker: keyword list 15 at (310, 170) from gbContainer, 250 by 300,
                // following the same seed-letter, Enter-flag and fallback rules as the transport
                // box.
                string sInput = txtDesign.Text.ToString();
                Weldano.AmisysItem oA;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Design No";
                frm.intKeyNo = 15;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                oList = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> oList1 = new List<AmisysItem>();
                for (int i = 0; i < oList.Count; i++)
                {
                    oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = oList1;
                frm.X_Axis = gbContainer.Location.X + 310;
                frm.Y_Axis = gbContainer.Location.Y + 170;
                frm.W_Width = 250;
                frm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;

                else frm.EnterKeyPressed = false;



                frm.ShowDialog();
                oA = frm.SelItem;

                txtDesign.Text = oA.Text;
                // Tab is queued right after the chosen text is assigned. The empty-choice fallback
                // below still writes to txtDesign directly, whichever control has focus.
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = sInput.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Every change of sale type recomputes the prefix, invoice number, invoice text
                // and bale number.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Public and without its own try, so any exception reaches the caller. The
        /// SelectedIndexChanged handler catches it, but other callers need their own handling. A
        /// null selected item throws on the cast.
        /// </summary>
        public void Get_InvNo()
        {
            // Text2 of the chosen sale type is the prefix passed to GetInvNoTypeWise.
            string s = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = s;
            string s1 = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(ObjChallanDL.GetInvNoTypeWise(s1));
            // The number goes through the text box and back, so GetInvNoTypeWise must return
            // something that converts to an int. A non-numeric result throws here before
            // GetInvoiceNumber runs.
            int s2 = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(s2);
            // The bale number always starts as a copy of the invoice number text.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();


        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delivery picker from the keyboard: keyword list 11 at (650, 40) from
                // gbContainer. It seeds on letter keys, flags Enter, tabs on, and restores the
                // earlier text if nothing was chosen.
                string sInput = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem oA;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                oList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> oList1 = new List<AmisysItem>();
                for (int i = 0; i < oList.Count; i++)
                {
                    oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = oList1;
                frm.X_Axis = gbContainer.Location.X + 650;
                frm.Y_Axis = gbContainer.Location.Y + 40;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;

                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                oA = frm.SelItem;

                txtDeliveryAt.Text = oA.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = sInput.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The picker opens only when SalesInvoiceNew/Remarks1 in the company INI is
                // exactly "T". A missing key reads as "F", and any other value lets keys reach the
                // box normally.
                string sFlag = ClassLibrary1.INIAccess.INIRead(
                            Program.oGlobal.CompanyIni,
                            "SalesInvoiceNew",
                            "Remarks1",
                            "F");

                if (sFlag == "T")
                {
                    Weldano.AmisysItem oA;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks2";
                    // Uses keyword list 16, shown at a fixed screen position (195, 0) rather than
                    // relative to gbContainer.
                    frm.intKeyNo = 16;
                    if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                    oList = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> oList1 = new List<AmisysItem>();
                    for (int i = 0; i < oList.Count; i++)
                    {
                        oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = oList1;
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    oA = frm.SelItem;

                    // With no empty-text fallback here, the picker's result always replaces what
                    // was in the remarks box.
                    txtTranRemarks.Text = oA.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The same picker flow as the transport remarks, but governed by
                // SalesInvoiceNew/Remarks2, and it fills txtRemarks.
                string sFlag = ClassLibrary1.INIAccess.INIRead(
                            Program.oGlobal.CompanyIni,
                            "SalesInvoiceNew",
                            "Remarks2",
                            "F");
                if (sFlag == "T")
                {
                    Weldano.AmisysItem oA;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 16;
                    if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                    {
                        frm.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> oList = new List<ABM6_Item.Keyword>();
                    oList = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> oList1 = new List<AmisysItem>();
                    for (int i = 0; i < oList.Count; i++)
                    {
                        oList1.Add(new AmisysItem(oList[i].KeyValue__Z_KeyValue, oList[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = oList1;
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    oA = frm.SelItem;

                    txtRemarks.Text = oA.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // Turns remarks such as "12x5" into a pieces count: the two integers on either
                // side of a separator are multiplied and written to txtPcs. Remarks with none of
                // '*', '/', 'X' or 'x' leave txtPcs unchanged.
                string sRemarks = txtItemRemarks.Text;
                if (sRemarks.Contains('X') || sRemarks.Contains('x') || sRemarks.Contains('*') || sRemarks.Contains('/'))
                {
                    int lastIx = 0;
                    int i = sRemarks.Length;
                    // Separator priority is '*', then '/', then 'X', then 'x', using the first
                    // occurrence of the chosen one. A '/' also multiplies: "6/4" gives 24.
                    if (sRemarks.Contains('*'))
                    {
                        lastIx = sRemarks.IndexOf('*');
                    }
                    else if (sRemarks.Contains('/'))
                    {
                        lastIx = sRemarks.IndexOf('/');
                    }
                    else if (sRemarks.Contains('X'))
                    {
                        lastIx = sRemarks.IndexOf('X');
                    }
                    else if (sRemarks.Contains('x'))
                    {
                        lastIx = sRemarks.IndexOf('x');
                    }
                    int iF = 0;
                    int iL = 0;
                    // Both sides must be whole integers. "12x5" gives lastIx 2, iF 12 and iL 5, so
                    // txtPcs becomes "60". "3*2x4" splits at '*', the right part "2x4" fails
                    // int.Parse, the error is shown and txtPcs stays as it was.
                    iF = int.Parse(sRemarks.Substring(0, lastIx).ToString());
                    iL = int.Parse(sRemarks.Substring(lastIx + 1, (i - (lastIx + 1))).ToString());
                    txtPcs.Text = (iF * iL).ToString();


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Enter in the item list moves focus to the next control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same Enter-to-Tab behaviour for the customer list as alstCustomer_KeyPress.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void btnOrderNo_Click(object sender, EventArgs e)
        {
            try
            {
                // frm here is not a local variable but a member of the form, given the current
                // customer id before it is shown modally.
                frm.CustId = alstCustomer.SelId;
                frm.ShowDialog();
                // The box is cleared before reading the result, so it stays empty if reading
                // SelectedOrderNo fails. The chosen id and number are kept in the form's
                // SelectedOrderId and SelectedOrderNo.
                txtOrderNo.Text = "";
                SelectedOrderId = frm.SelectedOrderId;
                SelectedOrderNo = frm.SelectedOrderNo;
                txtOrderNo.Text = SelectedOrderNo.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }


    }
}
